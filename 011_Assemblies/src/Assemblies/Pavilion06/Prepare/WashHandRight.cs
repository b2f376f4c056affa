/*
 * Right-hand counterpart of WashHandLeft, with mirrored x targets and drag limits. Its washing
 * also ends after 60 drag events and makes a bubble every fifth drag, passing true as the first
 * argument. When it finishes, it asks the WashArea parent to prepare the water instead of starting
 * another hand.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare {
    public class WashHandRight : Image, IAssemblySprite {
        //===============================================
        // Field
        //===============================================
        private const int WASH_PROCESS_MAX = 60;
        public WashArea parent;

        private Vector2 defaultPosition;
        private int washCount;

        private Draggable draggable;
        private WashFinger finger;

        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                if (parent == null) {
                    return false;
                }
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }

        public void ProcessSoap() {
            // Stops at x = -300, right of the left hand's -600, and shows hand_04.
            MoveToX(-300f, 0.5f, EaseType.easeOutSine, LoopType.none);
            imageName = "hand_04";
        }

        public void MoveToCenter() {
            // Mirror of the left hand's -150.
            MoveToX(150f, 0.5f, EaseType.easeOutSine, LoopType.none);
        }

        public void ProcessWashing() {
            defaultPosition = position;

            eventReceivable = true;
            AddEventHandler(EventTriggerType.Drag, OnDrag);

            draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, false);
            // Mirror of the left hand's (0, 0, 250, 500), with the first and third values swapped.
            draggable.movableAmount = new Draggable.MovableAmount(250f, 0f, 0f, 500f);
        }

        private void OnDrag(PointerEventData eventData) {
            if (!eventReceivable) {
                return;
            }

            washCount++;
            // As in the left hand, equality makes the 60th drag end washing exactly once, and that
            // same drag still makes the twelfth bubble below.
            if (washCount == WASH_PROCESS_MAX) {
                EndWashing();
            }

            if (washCount % 5 == 0) {
                parent.MakeBubbleAdditional(true, false);
            }
        }

        private void EndWashing() {
            position = defaultPosition;

            eventReceivable = false;
            // When this hand finishes, the next call is ProcessPrepareWater. When the left hand
            // finishes, it is ProcessWashingWithRight.
            parent.ProcessPrepareWater();

            draggable.isActive = false;
        }

        public void ProcessComplete() {
            // hand_02 and x = 400 mirror the left hand's hand_01 and -400.
            imageName = "hand_02";
            MoveToX(400f, 0.5f, EaseType.easeOutSine, LoopType.none);
        }

        public void ShowFingerGuide() {
            finger = Instantiate<WashFinger>();
            // Set right after creation so the guide uses the rightward swing.
            finger.type = WashFinger.Type.MoveRight;
        }

        public void HideFingerGuide() {
            Destroy(finger.gameObject);
        }
    }
}

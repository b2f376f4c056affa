/*
 * Left hand in the hand-washing step, moved from stage to stage by its WashArea parent through the
 * public Process methods. ProcessWashing turns on dragging and counts drag events. Every fifth
 * drag asks the parent for a bubble, and the sixtieth ends washing, puts the hand back and passes
 * control to the parent's right-hand step. The other public methods move the hand along x, swap
 * its image, shake it under the water, or create and remove a MoveLeft finger guide.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare {
    public class WashHandLeft : Image, IAssemblySprite {
        //===============================================
        // Field
        //===============================================
        private const int WASH_PROCESS_MAX = 60;
        /// <summary>
        /// Assigned from outside. The prepare check below returns false until it is set, and the
        /// drag code calls it both for bubbles and for the next step.
        /// </summary>
        public WashArea parent;

        /// <summary>
        /// Position saved when washing starts and restored when it ends, so the drags leave no
        /// offset.
        /// </summary>
        private Vector2 defaultPosition;
        /// <summary>
        /// Counts drag events since ProcessWashing. Nothing in this class resets it.
        /// </summary>
        private int washCount;

        private Draggable draggable;
        /// <summary>
        /// Created by ShowFingerGuide. HideFingerGuide destroys its object, so ShowFingerGuide must
        /// have run first.
        /// </summary>
        private WashFinger finger;

        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                // Returns false while parent is unset and true once it is assigned.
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
            // Slides to x = -600 in 0.5 s and shows the hand_03 image.
            MoveToX(-600f, 0.5f, EaseType.easeOutSine, LoopType.none);
            imageName = "hand_03";
        }

        public void MoveToCenter() {
            MoveToX(-150f, 0.5f, EaseType.easeOutSine, LoopType.none);
        }

        public void ProcessWashing() {
            // Saved before dragging is enabled so that EndWashing can return the hand to exactly
            // this spot.
            defaultPosition = position;

            eventReceivable = true;
            AddEventHandler(EventTriggerType.Drag, OnDrag);

            draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, false);
            // Compared with the right hand's (250, 0, 0, 500), the first and third values are
            // swapped.
            draggable.movableAmount = new Draggable.MovableAmount(0f, 0f, 250f, 500f);
        }

        private void OnDrag(PointerEventData eventData) {
            // Drags that arrive after EndWashing has cleared eventReceivable are ignored, so the
            // count stops at 60.
            if (!eventReceivable) {
                return;
            }

            washCount++;
            // The test is equality, not >=, so EndWashing fires exactly once, on the 60th drag.
            if (washCount == WASH_PROCESS_MAX) {
                EndWashing();
            }

            // This runs after the end test, so drag 60 both ends washing and makes the last
            // bubble. Drags 5, 10, … 60 give 12 bubbles in all. The left hand passes false as the
            // first argument, where the right hand passes true.
            if (washCount % 5 == 0) {
                parent.MakeBubbleAdditional(false, false);
            }
        }

        private void EndWashing() {
            // Snaps back to the position saved in ProcessWashing.
            position = defaultPosition;

            eventReceivable = false;
            // Input is closed before the parent moves on, so the parent's next step runs with this
            // hand no longer reacting to drags.
            parent.ProcessWashingWithRight();

            // The Draggable stays attached but is made inactive.
            draggable.isActive = false;
        }

        public void ProcessWashingWater() {
            // Sixteen steps of 0.1 s each, 1.6 s in total. Each run of eight moves adds up to (0,
            // 0) in x and in y, so the hand ends where it started.
            sequence
                .InitOrLoad("Washing", false, -1)
                .MoveByWithWait(this, new Vector3(25, -50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(0, -50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(-25, 50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(0, 50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(25, -50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(-25, 0, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(25, 50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(-25, 0, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(25, -50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(0, -50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(-25, 50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(0, 50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(25, -50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(-25, 0, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(25, 50, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .MoveByWithWait(this, new Vector3(-25, 0, 0), 0.1f, EaseType.easeOutSine, LoopType.none)
                .Run()
            ;
        }

        public void ProcessComplete() {
            // Restores the hand_01 image and moves to x = -400.
            imageName = "hand_01";
            MoveToX(-400f, 0.5f, EaseType.easeOutSine, LoopType.none);
        }

        public void ShowFingerGuide() {
            finger = Instantiate<WashFinger>();
            // Set right after creation so the guide uses the leftward swing.
            finger.type = WashFinger.Type.MoveLeft;
        }

        public void HideFingerGuide() {
            Destroy(finger.gameObject);
        }
    }
}

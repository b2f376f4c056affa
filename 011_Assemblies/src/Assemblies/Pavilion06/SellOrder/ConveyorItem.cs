/*
 * One draggable item on the belt. Prepare picks its number, random from the current order group
 * unless the conveyor has already set one, and its image. Perform wires up dragging and pointer
 * events, slides the item to its start slot if it has one, and then DoMove sends it 3000 units
 * left over 10 s. Grabbing the item stops its movement and records its number on the container,
 * and releasing it destroys it. FastFoward sends it off in 2 s, and every Destroy here is preceded
 * by RemoveItem.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.EventSystems;

using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * コンベア上生成素材
	 */
    public class ConveyorItem : Image, IAssemblySprite {
        public bool doMove = false;

        public Conveyor parent = null;

        /// <summary>
        /// -1 means unset; Conveyor may assign an order number before Prepare runs, and otherwise
        /// Prepare picks one.
        /// </summary>
        public int itemNo = -1;

        /// <summary>
        /// Vector2.zero is treated as no start slot, so Perform calls DoMove straight away instead
        /// of sliding the item in first.
        /// </summary>
        public Vector2 defaultPosition = Vector2.zero;

        /// <summary>
        /// Once set, this flag stays set. The ends of the move sequences then hide this item or
        /// skip destroying it, which leaves OnPointerUp to remove it.
        /// </summary>
        private bool isDragged = false;

        private Draggable draggable;
        

        public ConveyorItem() : base () {
        }

        public override void Prepare () {
            base.Prepare ();
            onPrepareDelegateList.Add(() => {
                if (parent == null)
                    return false;

                if (itemNo == -1)
                    itemNo = Models.Pavilion06.SellOrder.ORDER_GROUPS[Models.Pavilion06.SellOrder.instance.orderGroup][Random.Range (0, Models.Pavilion06.SellOrder.ORDER_GROUPS[Models.Pavilion06.SellOrder.instance.orderGroup].Count)];

                // The number is zero-padded to two digits, so item 7 uses "crew_bg_07".
                imageName = "crew_bg_{0:D2}".Sprintf (itemNo);

                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());

            draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, false);

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
            
            AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
            AddEventHandler(EventTriggerType.PointerEnter, (PointerEventData eventData) => {});
            AddEventHandler(EventTriggerType.PointerExit, (PointerEventData eventData) => {});
            AddEventHandler(EventTriggerType.BeginDrag, (PointerEventData eventData) => {});
            AddEventHandler(EventTriggerType.EndDrag, (PointerEventData eventData) => {});

            if (defaultPosition != Vector2.zero) {
                sequence.InitOrLoad("Init").MoveToWithWait(this, defaultPosition, 0.5f, EaseType.easeOutSine).Add(() => {
                    DoMove();
                }).Run();
            } else
                DoMove();
        }

        /*
         * アイテム移動
		 */
        public void DoMove() {
            if (!doMove)
                return;
            
            // Event reception is switched on only here, so an item waiting with doMove false does
            // not get it until DoMove runs again.
            colliderShape = ColliderShape.Rectangle;
            colliderSize = size;
            eventReceivable = true;

            // 3000 units over 10 s is 300 units per second; an item not grabbed by the end is
            // removed and destroyed.
            sequence.InitOrLoad("DoMove").MoveByXWithWait(this, -3000f, 10f).Add(() => {
                if (!isDragged) {
                    parent.RemoveItem(this);
                    Destroy(gameObject);
                }
            }).Run();
        }

        /*
         * ポインターを押した時の処理
		 */
        private void OnPointerDown (PointerEventData eventData) {
            // マルチタップはNG
            if (eventData.pointerId > 0 || Container.instance.nowDraggingItemNo != -1)
                return;

            // Reached only for pointer ids of 0 or below when nothing else is held; the grabbed
            // item moves to sorting layer P1.
            sortingLayerName = "P1";

            // The collider is made ten times larger, so a 100 × 100 collider becomes 1000 × 1000
            // while the item is held.
            colliderSize *= 10f;
            isDragged = true;

            // Removing these components halts the belt movement that DoMove started, so the drag
            // alone sets the position.
            gameObject.RemoveComponent<iTween>();
            gameObject.RemoveComponent<PositionX>();

            Container.instance.nowDraggingItemNo = this.itemNo;
        }

        /*
         * ポインターを離した時の処理
		 */
        private void OnPointerUp (PointerEventData eventData) {
            // A release is ignored unless this item was grabbed; a null eventData, as passed from
            // OnApplicationPause, counts as a release.
            if (!isDragged || (eventData != null && eventData.pointerId > 0))
                return;

            parent.RemoveItem(this);
            Destroy(gameObject);
        }

        public void FastFoward () {
            // The held number is cleared first, even when a fast-forward is already running, so a
            // sweep always lets the container accept a new grab.
            Container.instance.nowDraggingItemNo = -1;

            // A second call while the "FastFoward" sequence exists does nothing, so GameEnd after
            // a fast-forward does not restart the run.
            if (sequence.Exists("FastFoward"))
                return;

            // A held item is hidden and stops receiving events instead of being destroyed.
            if (isDragged) {
                alpha = 0f;
                eventReceivable = false;
            }

            gameObject.RemoveComponent<iTween>();
            gameObject.RemoveComponent<PositionX>();

            // 3000 units in 2 s instead of 10 s is five times the normal speed.
            sequence.InitOrLoad("FastFoward").MoveByXWithWait(this, -3000f, 2.0f).Add(() => {
                if (!isDragged) {
                    parent.RemoveItem(this);
                    Destroy(gameObject);
                } else {
                    alpha = 0f;
                    eventReceivable = false;
                }
            }).Run();
        }

        /*
         * ドラッグ対策
		 */
        public void OnApplicationPause (bool pauseState) {
            // On pause the drag is cancelled and a release is simulated, so a held item is
            // destroyed and the held number is cleared.
            draggable.CancelDrag ();
            OnPointerUp (null);
            Container.instance.nowDraggingItemNo = -1;
        }
    }
}

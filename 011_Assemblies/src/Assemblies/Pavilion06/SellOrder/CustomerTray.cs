/*
 * Turns a customer's tray into the drop target for dragged items. On pointer up it relays the item
 * number held in Container.instance.nowDraggingItemNo to the owning Customer. When
 * Customer.CheckItem accepts it, the tray puts a CustomerOrderIcon of that item in the next free
 * slot. Slot lists are consumed front first, and Prepare trims layout A so a one-item order uses
 * only the centre slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.UI;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Debugs;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Models;
using ZennoVik.Configs;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Entity = Models.Pavilion06.Entity;

namespace Assemblies.Pavilion06.SellOrder
{

    public class CustomerTray : Image, IAssemblySprite
    {
        /// <summary>
        /// Owning customer, set right after creation; preparation waits for it.
        /// </summary>
        public Customer parent;



        /// <summary>
        /// Slot positions on the tray: A spreads three slots 200 apart, and B spreads two slots 200
        /// apart around the centre.
        /// </summary>
        private static Vector2 _iconPositionA0 = new Vector2(-200, 50);
        private static Vector2 _iconPositionA1 = new Vector2(   0, 50);
        private static Vector2 _iconPositionA2 = new Vector2( 200, 50);

        private static Vector2 _iconPositionB0 = new Vector2(-100, 50);
        private static Vector2 _iconPositionB1 = new Vector2( 100, 50);

        /// <summary>
        /// Instance lists, so each tray consumes its own copy of the slots.
        /// </summary>
        private List<Vector2> iconPositionListA = new List<Vector2>
        {
            _iconPositionA0,
            _iconPositionA1,
            _iconPositionA2
        };

        private List<Vector2> iconPositionListB = new List<Vector2>
        {
            _iconPositionB0,
            _iconPositionB1
        };



        // ========== 初期化系 ==========

        public override void Prepare()
        {
            base.Prepare();


            onPrepareDelegateList.Add(delegate(){
                if (parent == null)
                {
                    return false;
                }

                if (parent.orderItemAmount == 1)
                {
                    // Index 2 is removed before index 0, because removing 0 first would shift the
                    // last slot to index 1. What remains is (0, 50).
                    iconPositionListA.RemoveAt(2);
                    iconPositionListA.RemoveAt(0);
                }
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Only pointer down and pointer up do work; the drag events get empty handlers.
            AddEventHandler(EventTriggerType.PointerDown,  OnPointerDown);
            AddEventHandler(EventTriggerType.PointerUp,    OnPointerUp);
            AddEventHandler(EventTriggerType.BeginDrag,    delegate(PointerEventData eventData){});
            AddEventHandler(EventTriggerType.Drag,         delegate(PointerEventData eventData){});
            AddEventHandler(EventTriggerType.EndDrag,      delegate(PointerEventData eventData){});
        }



        private void OnPointerDown(PointerEventData eventData)
        {
            // Clears any item number when a new press lands on the tray.
            Container.instance.nowDraggingItemNo = -1;
        }

        private void OnPointerUp(PointerEventData eventData)
        {
            // -1 means no item is being carried.
            if (Container.instance.nowDraggingItemNo != -1)
            {
                if (parent.CheckItem(Container.instance.nowDraggingItemNo))
                {
                    var icon = this.Instantiate<CustomerOrderIcon>();
                    // Odd counts use A and even counts use B. A three-item order fills (-200,50),
                    // (0,50), (200,50) in drop order; a one-item order fills its single (0,50); a
                    // two-item order fills (-100,50), then (100,50).
                    if (parent.orderItemAmount % 2 == 1)
                    {
                        icon.position = iconPositionListA[0];
                        iconPositionListA.RemoveAt(0);
                    }
                    else
                    {
                        icon.position = iconPositionListB[0];
                        iconPositionListB.RemoveAt(0);
                    }
                    icon.itemNo = Container.instance.nowDraggingItemNo;
                }

                // Cleared whether or not the item was accepted, so each drag is judged once.
                Container.instance.nowDraggingItemNo = -1;
            }
        }

    }
}

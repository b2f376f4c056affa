/*
 * Drop zone for dragged icons. Pointer down here clears parent.nowDragging, and pointer up checks
 * whichever icon it holds. Outside Special, only the icon whose index equals parent.iconNowCorrect
 * is accepted; in Special any icon is accepted. An accepted icon is deactivated, the ok sound
 * plays and its encoded item number goes to parent.DoPut; a rejected icon only plays the ng sound.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerPutTarget : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {

        public MakeArea parent;

        public MakeBurgerPutTarget()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            // 親を判定する必要がある
            onPrepareDelegateList.Add(() => {

                if(parent == null)
                {
                    return false;
                }

                if(Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Special)
                {
                    // In Special the target is centred horizontally and keeps its y.
                    position = new Vector2(0, position.y);
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

            AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);

            AddEventHandler(EventTriggerType.BeginDrag, (eventData) => {
            });

            AddEventHandler(EventTriggerType.Drag, (eventData) => {
            });

            AddEventHandler(EventTriggerType.EndDrag, (eventData) => {
            });
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Clears any leftover drag, so a plain tap and release on the target places nothing.
            parent.nowDragging = null;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (parent.nowDragging != null)
            {
                // A wrong icon in the non-Special burger only plays a sound; the icon stays active
                // and can be tried again.
                if (Models.Pavilion06.MakeBurger.instance.selected != Models.Pavilion06.MakeBurger.Burger.Special && parent.nowDragging.index != parent.iconNowCorrect)
                {
                    ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_ng");
                }
                else
                {
                    parent.nowDragging.Deactivate();
                    ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_ok");
                    // GetItemNo restores the +1000 bun offset, so DoPut receives 1003 for bun 3.
                    parent.DoPut(parent.nowDragging.GetItemNo(), false);
                }
            }
        }
    }
}

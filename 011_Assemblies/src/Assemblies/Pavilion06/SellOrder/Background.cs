/*
 * Backdrop image in SellOrder that cancels an item drag released on it.
 */
using UnityEngine.EventSystems;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion06.SellOrder {
    public class Background : Image, IAssemblySprite {
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.BeginDrag, delegate (PointerEventData eventData) {
            });
            AddEventHandler(EventTriggerType.EndDrag, delegate (PointerEventData eventData) {
            });
            AddEventHandler(EventTriggerType.PointerDown, delegate (PointerEventData eventData) {
            });
            AddEventHandler(EventTriggerType.PointerUp, delegate (PointerEventData eventData) {
                // Only pointer ids of 0 or below are handled. Unity gives mouse buttons negative
                // ids and the first touch 0, so second and later fingers are ignored.
                if(eventData.pointerId > 0) {
                    return;
                }
                // -1 means nothing is being dragged. Releasing a dragged item here drops the drag
                // and plays the error sound.
                if(Container.instance.nowDraggingItemNo != -1) {
                    Container.instance.nowDraggingItemNo = -1;
                    ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_ng");
                }
            });
        }
    }
}

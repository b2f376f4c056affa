/*
 * Image that registers do-nothing handlers for pointer down, pointer up, drag, begin drag and end
 * drag. These pointer events are therefore answered by this image with no effect.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Common.Transition
{
    public class Background : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The handlers are added only after base.Perform has finished, so none exist while the
            // base setup runs.
            AddEventHandler(EventTriggerType.PointerDown, delegate(PointerEventData eventData) { });
            AddEventHandler(EventTriggerType.PointerUp, delegate(PointerEventData eventData) { });
            AddEventHandler(EventTriggerType.Drag, delegate(PointerEventData eventData) { });
            AddEventHandler(EventTriggerType.BeginDrag, delegate(PointerEventData eventData) { });
            AddEventHandler(EventTriggerType.EndDrag, delegate(PointerEventData eventData) { });
        }
    }
}

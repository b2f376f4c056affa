/*
 * Header image at the top of the mission overlay, created by OverlayMissionPanel. Apart from the
 * base setup, it only registers pointer handlers.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Map
{
    public class OverlayMissionHeader : Image, IAssemblySprite
    {

        public OverlayMissionHeader()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Event Trigger.
            AddEventHandler(EventTriggerType.PointerDown, delegate(PointerEventData eventData)
            {

            });

            AddEventHandler(EventTriggerType.PointerClick, delegate(PointerEventData eventData) {

            });

            AddEventHandler(EventTriggerType.PointerEnter, delegate(PointerEventData eventData)
            {

            });

            AddEventHandler(EventTriggerType.BeginDrag, delegate(PointerEventData eventData)
            {

            });

            AddEventHandler(EventTriggerType.EndDrag, delegate(PointerEventData eventData)
            {

            });
        }
    }
}

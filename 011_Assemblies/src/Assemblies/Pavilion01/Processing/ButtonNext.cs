/*
 * Next button that passes pointer-down events to the container's button callback once Perform has
 * registered the handler. SetScaleRate sets the X and Y scale directly and keeps Z. SetCollision
 * and RemoveCollision switch the eventReceivable flag on or off.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Processing
{
    public class ButtonNext : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            // The handler is added after the base perform step, so taps before Perform finishes
            // are not forwarded.
            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
        }

        public void SetScaleRate(float rateX, float rateY)
        {
            // Rates are absolute, not cumulative: calling with 0.5 twice still leaves the X scale
            // at 0.5.
            scale = new Vector3(1f * rateX, 1f * rateY, scale.z);
        }
        
        public void SetCollision()
        {
            eventReceivable = true;
        }

        public void RemoveCollision()
        {
            eventReceivable = false;
        }
        
        private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            Container.instance.DidTapCallbackButtonNext(eventData);
        }
    }
}

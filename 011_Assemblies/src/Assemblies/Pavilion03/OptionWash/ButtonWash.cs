/*
 * A tappable wash button. It pulses to invite a tap, and a tap switches it to its lit image and
 * starts the container's wash step. The container offers it with Pump and Activate, locks it with
 * Deactivate and Stop once it is pressed, calls Disable to restore the first image, and calls Hide
 * to fade it out at the end.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionWash
{
    public class ButtonWash : Image, IAssemblySprite
    {
        private string originalImageName;
        
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // Keeps the image name assigned by the base setup so that Disable can undo the lit
                // image set in OnPointerDown.
                originalImageName = imageName;
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        public void Activate()
        {
            eventReceivable = true;
        }

        public void Deactivate()
        {
            eventReceivable = false;
        }

        public void Pump()
        {
            // Resets scale to 1, grows it to 1.2 over one second, then holds for one second.
            sequence
                .InitOrLoad("PumpWashButton", true)
                .Add(delegate { scale = Vector3.one; })
                .ScaleTo(this, new Vector3(1.2f, 1.2f, 1.0f), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Wait(1.0f)
                .Run();
        }

        public void Stop()
        {
            // Stopping is skipped if no pump sequence exists. Otherwise scale is set back to 1 so
            // an interrupted tween leaves no enlarged button.
            if (sequence.Exists("PumpWashButton"))
            {
                sequence.Load("PumpWashButton").StopImmediately();
                scale = Vector3.one;
            }
        }

        public void Disable()
        {
            imageName = originalImageName;
        }

        public void Hide()
        {
            FadeOut(0.5f, EaseType.easeInOutSine, LoopType.none);
        }
        
        private void OnPointerDown(PointerEventData eventData)
        {
            imageName = "btn_wash_on";
            
            Container.instance.Wash();
        }
    }
}

/*
 * A tappable water button. It pulses to invite a tap, and a tap switches it to its lit image and
 * starts the container's rinse step. The container offers it with Pump and Activate, locks it with
 * Deactivate and Stop once it is pressed, calls Disable to restore the first image, and calls Hide
 * to fade it out.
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
    public class ButtonWater : Image, IAssemblySprite
    {
        private string originalImageName;
        
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // Keeps the image chosen by the base setup so that Disable can return to it after
                // the tap switches to btn_water_on.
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
            // Resets scale to 1, tweens it to 1.2 over one second, then waits one second.
            sequence
                .InitOrLoad("PumpWaterButton", true)
                .Add(delegate { scale = Vector3.one; })
                .ScaleTo(this, new Vector3(1.2f, 1.2f, 1.0f), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Wait(1.0f)
                .Run();
        }

        public void Stop()
        {
            // Does nothing if no pump sequence exists. The scale reset stops the button from
            // staying enlarged after the tween is halted.
            if (sequence.Exists("PumpWaterButton"))
            {
                sequence.Load("PumpWaterButton").StopImmediately();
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
            imageName = "btn_water_on";
            
            Container.instance.Water();
        }
    }
}

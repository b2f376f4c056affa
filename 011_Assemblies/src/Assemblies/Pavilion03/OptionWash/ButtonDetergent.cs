/*
 * A tappable detergent button. It pulses to invite a tap, and a tap switches it to its lit image
 * and starts the container's detergent step. The container drives it in this order: Pump and
 * Activate to offer it, Deactivate and Stop once it is pressed, Disable to restore the first
 * image, and Hide to fade it out.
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
    public class ButtonDetergent : Image, IAssemblySprite
    {
        private string originalImageName;
        
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // Runs after the base setup has assigned imageName, so it keeps the starting image
                // for Disable to restore after the tap swaps it.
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
            // Each pulse first resets scale to 1, then grows it to 1.2 over one second and holds
            // for one more second.
            sequence
                .InitOrLoad("PumpDetergentButton", true)
                .Add(delegate { scale = Vector3.one; })
                .ScaleTo(this, new Vector3(1.2f, 1.2f, 1.0f), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Wait(1.0f)
                .Run();
        }

        public void Stop()
        {
            // The guard does nothing if Pump never ran. Resetting scale keeps the button from
            // staying part-way enlarged when the tween is cut off.
            if (sequence.Exists("PumpDetergentButton"))
            {
                sequence.Load("PumpDetergentButton").StopImmediately();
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
            imageName = "btn_detergent_on";
            
            Container.instance.PutDetergent();
        }
    }
}

/*
 * Lift-up button that, when pressed, switches to the btn_lift_up_on sprite and calls
 * Container.instance.LiftUpBody. Prepare records the sprite name set up at that point so Disable
 * can restore it. Pump runs a scale pulse from 1 to 1.2 under the PumpLiftUpButton sequence, and
 * Stop cancels it. Perform attaches the press handler, and Activate or Deactivate toggle whether
 * presses are received.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionTyre
{
    public class ButtonLiftUp : Image, IAssemblySprite
    {
        #region Variables
        private string originalImageName;
        #endregion

        #region Constructor
        public ButtonLiftUp()
        {   
        }
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
                // Captured during preparation, so it holds whatever imageName is set at that
                // moment; Disable returns to it after a press has swapped the sprite.
                this.originalImageName = this.imageName;

                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }
        #endregion

        #region Helpers
        public void Activate()
        {
            this.eventReceivable = true;
        }
        public void Deactivate()
        {
            this.eventReceivable = false;
        }

        public void Pump()
        {
            this.sequence.InitOrLoad("PumpLiftUpButton", true).Add(() =>
            {
                this.scale = Vector3.one;
            }).ScaleTo(this, new Vector3(1.2f, 1.2f, 1), 1, EaseType.easeInOutSine).Wait(1).Run();
        }
        public void Stop()
        {
            // Stop does nothing if Pump never ran; scale is reset because the stopped tween may
            // leave it anywhere between 1 and 1.2.
            if (this.sequence.Exists("PumpLiftUpButton"))
            {
                this.sequence.Load("PumpLiftUpButton").StopImmediately();

                this.scale = Vector3.one;
            }
        }

        public void Disable()
        {
            this.imageName = this.originalImageName;
        }

        public void Hide()
        {
            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        #endregion

        #region Events
        private void OnPointerDown(PointerEventData eventData)
        {
            // The sprite changes before the call, and the button keeps receiving presses until
            // Deactivate is called.
            this.imageName = "btn_lift_up_on";

            Container.instance.LiftUpBody();
        }
        #endregion
        #endregion
    }
}

/*
 * Pulsing pointer hint that calls Container.instance.ExceptOldOil when pressed. Show runs a
 * sequence that resets scale to 0.8 and alpha to 1, grows to 1.2 and fades out over one second,
 * then waits 1.5 seconds. Hide stops that sequence. Perform attaches the press handler, and
 * Activate or Deactivate toggle whether presses are received.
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

namespace Assemblies.Pavilion03.OptionOil
{
    public class SignPointer : Image, IAssemblySprite
    {
        #region Constructor
        public SignPointer() {}
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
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

        public void Show()
        {
            this.sequence.InitOrLoad("ShowPointerSign", true).Add(() =>
            {
                this.scale = new Vector3(0.8f, 0.8f, 1);
                this.alpha = 1;
            }).ScaleTo(this, new Vector3(1.2f, 1.2f, 1), 1, EaseType.easeInOutSine).FadeOut(this, 1, EaseType.easeInOutSine).Wait(1.5f).Run();
        }
        #endregion

        #region Events
        private void OnPointerDown(PointerEventData eventData)
        {
            Container.instance.ExceptOldOil();
        }
        #endregion

        public void Hide()
        {
            // The Exists check makes Hide do nothing if Show never ran; alpha is then set to 0
            // directly, whatever point the stopped tween had reached.
            if (this.sequence.Exists("ShowPointerSign"))
            {
                this.sequence.Load("ShowPointerSign").StopImmediately();

                this.alpha = 0;
            }
        }
        #endregion
    }
}

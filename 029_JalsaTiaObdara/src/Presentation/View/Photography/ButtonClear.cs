/*
 * Each press on this button, at most once per Constants.DURATION_SECONDS_ACTIVATE_BUTTON, asks the
 * photography presenter to play Clear and then turns the button off until the presenter's
 * OnFinishOfNext fires. The same presses also feed the web-cam stop trigger, so the camera stops
 * when the button is pressed.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class ButtonClear :
        UIBehaviour,
        Common.Button.Presentation.View.IButtonView,
        CAFU.WebCam.Presentation.Presenter.IStopWebCamTrigger
    {
        #region Unity

        /// <summary>
        /// Both subscriptions are tied to this component with AddTo, so they end when it is
        /// destroyed.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // Button Event Disposable
            gameObject
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ => { PlayClear(); })
                .AddTo(this);

            // OtherPresenter Event Disposable
            this.GetPresenter()
                .OnFinishOfNext()
                .Subscribe(_ => { EnableButton(); })
                .AddTo(this);
        }

        #endregion

        #region Private

        private void EnableButton()
        {
            // Unity's event system sends pointer events to a Graphic only while raycastTarget is
            // true, so this is what lets presses through again.
            GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
        }

        private void DisableButton()
        {
            GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        }

        private void PlayClear()
        {
            // The presenter is told first; the button is turned off afterwards, so later presses
            // are ignored until OnFinishOfNext fires.
            this.GetPresenter().PlayClear();

            DisableButton();
        }

        #endregion

        #region Zenject

        public IObservable<UniRx.Unit> TriggerAsObservable()
        {
            // This stream is not throttled, so every pointer down reaches the stop trigger, even
            // ones the Clear handler drops.
            return this.gameObject.OnPointerDownAsObservable().AsUnitObservable();
        }

        #endregion
    }
}

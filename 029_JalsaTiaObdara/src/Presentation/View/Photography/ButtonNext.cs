/*
 * Drives the Next button: a throttled press asks the presenter to play Next and turns the button
 * off. The reshoot subject, which ButtonReshoot pushes into, also turns it off.
 * OnAfterALittleOfShoot turns it back on, so it can only be used between a finished shot and the
 * next reshoot.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class ButtonNext :
        UIBehaviour,
        Common.Button.Presentation.View.IButtonView
    {
        #region Unity

        protected override void Start()
        {
            base.Start();

            // Button Event Disposable
            gameObject
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ => { PlayNext(); })
                .AddTo(this);

            // OtherPresenter Event Disposable
            this.GetPresenter()
                .OnReshootSubject()
                .Subscribe(_ => { DisableButton(); })
                .AddTo(this);

            // This handler is the only one here that turns the button back on.
            this.GetPresenter()
                .OnAfterALittleOfShoot()
                .Subscribe(_ => { EnableButton(); })
                .AddTo(this);
        }

        #endregion

        #region Private

        private void EnableButton()
        {
            GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
        }

        private void DisableButton()
        {
            GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        }

        private void PlayNext()
        {
            this.GetPresenter().PlayNext();

            // Setting raycastTarget to false on the Image makes the event system ignore presses
            // until EnableButton runs.
            DisableButton();
        }

        #endregion
    }
}

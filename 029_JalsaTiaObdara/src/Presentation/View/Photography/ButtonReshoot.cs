/*
 * Drives the Reshoot button: a throttled press starts the reshoot on the presenter, tells the
 * other views through the shared reshoot subject, then turns itself off until the presenter's
 * OnFinishOfShoot fires.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class ButtonReshoot :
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
                .Subscribe(_ => { Reshoot(); })
                .AddTo(this);

            // OtherPresenter Event Disposable
            this.GetPresenter()
                .OnFinishOfShoot()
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

        /// <summary>
        /// Both the Next button and the stored-photo renderer listen to the reshoot subject, so one
        /// press turns off Next and hides the last photo.
        /// </summary>
        private void Reshoot()
        {
            this.GetPresenter().PlayReshoot();
            // Sent after PlayReshoot, so the listeners react once the reshoot has already been
            // started on the presenter.
            this.GetPresenter().OnReshootSubject().OnNext(Unit.Default);

            DisableButton();
        }

        #endregion
    }
}

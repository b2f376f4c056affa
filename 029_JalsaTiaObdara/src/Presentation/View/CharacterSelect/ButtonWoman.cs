/*
 * Turns a debounced press-and-tap on this element into the character-select presenter's
 * OnTapButtonWoman call; Start begins the observation and the subscription is disposed with the
 * component.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.CharacterSelect
{
    public class ButtonWoman : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // Once a press passes the throttle, further presses are dropped for
            // DURATION_SECONDS_ACTIVATE_BUTTON seconds, and only the first tap after that press
            // calls the presenter.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonWoman();
                }).AddTo(this);
        }
    }
}

/*
 * Character-select button that calls the presenter's OnTapButtonMan: a pointer press that falls
 * outside the throttle window of the last accepted press waits for a single tap, and the
 * subscription ends with the component through AddTo.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Application;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.CharacterSelect
{
    public class ButtonMan : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonMan())
                .AddTo(this);
        }
    }
}

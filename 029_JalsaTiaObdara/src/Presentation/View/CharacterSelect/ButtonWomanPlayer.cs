/*
 * Uses the same press-and-tap handling as the woman button but reports OnTapButtonWomanPlayer to
 * the presenter; the subscription ends when the component is destroyed.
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
    public class ButtonWomanPlayer : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // ThrottleFirst keeps a press and ignores any press within the activation duration
            // after it; each kept press then waits for exactly one tap before calling the
            // presenter.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonWomanPlayer();
                }).AddTo(this);
        }
    }
}

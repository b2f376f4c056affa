/*
 * Back button on character select that calls the presenter's OnTapButtonBack from either a pointer
 * press or the Escape key. Both paths throttle input by the same activation duration and then wait
 * for one tap before calling the presenter. Subscriptions are tied to the component's lifetime
 * with AddTo.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Application;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.CharacterSelect
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start() {
            base.Start();

            StartObservingPointerDown();
            StartObservingKeyDown();
        }

        private void StartObservingPointerDown() {
            // ThrottleFirst lets a press through and ignores later presses for
            // DURATION_SECONDS_ACTIVATE_BUTTON; each accepted press then waits for a single
            // TapAsObservable emission. This path keeps working for every later press.
            this
                    .OnPointerDownAsObservable()
                    .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                    .SelectMany(_ => this.TapAsObservable().Take(1))
                    .Subscribe(_ => this.GetPresenter().OnTapButtonBack())
                    .AddTo(this);
        }

        private void StartObservingKeyDown() {
            this
                .OnKeyDownAsObservable(UnityEngine.KeyCode.Escape)
                .SkipWhile(x => !GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonBack()).AddTo(this);
        }
    }
}

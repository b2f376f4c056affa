/*
 * Drives the make scene's next button. Once the presenter reports that making has finished, it
 * plays the Show animation and arms a one-shot tap handler. That handler logs a "next" tap to
 * analytics and tells the presenter to move on. Both subscriptions use Take(1), so the button
 * reacts only to the first finish event and the first completed tap.
 */
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using AccessorUtility;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public class ButtonNext : UIBehaviour, IButtonView, IAnimatorAccessor
    {
        protected override void Start()
        {
            base.Start();

            StartObservingOnFinishedMake();
        }

        private void StartObservingOnFinishedMake()
        {
            this.GetPresenter().OnFinishedMakeAsObservable()
                     .Take(1)
                     .Subscribe(_ => OnFinishedMake())
                     .AddTo(this);
        }

        private void OnFinishedMake()
        {
            StartObservingOnPointerDown();

            Show();
        }

        private void StartObservingOnPointerDown()
        {
            // Take(1) on the press and on the tap means only the first press-and-tap pair is
            // handled, and later taps do nothing.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => OnPointerDown())
                .AddTo(this);
        }

        private void OnPointerDown()
        {
            FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");

            this.GetPresenter().TapNextButton();
        }

        private void Show()
        {
            this.Animator().SetTrigger(TRIGGER_NAME_SHOW);
        }
        private static readonly string TRIGGER_NAME_SHOW = "Show";
    }
}

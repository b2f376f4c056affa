/*
 * Background change button on the result screen. Each press followed by a tap logs a "background"
 * tap to analytics and calls the presenter's tap handler.
 */
using AccessorUtility;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application;
using UnityModule;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Result
{
    public class ButtonBackground : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            StartObservingOnPointerDown();
        }

        private void StartObservingOnPointerDown()
        {
            // Unlike the make scene's next button, there is no Take(1) on the press, so the button
            // keeps working, and each press waits for just one tap.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => OnPointerDown())
                .AddTo(this);
        }

        private void OnPointerDown()
        {
            FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "background");

            this.GetPresenter().OnTapBackgroundButton();
        }
    }
}

/*
 * Provides the finish scene's back button, which reacts to both taps and the Escape key. Both
 * paths check and clear the presenter's shared CanTransition flag before acting, so whichever
 * input arrives first claims the transition. Each path then logs analytics and calls
 * OnTapButtonBack.
 */
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTabletFinish
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingPointerDown();
            StartObservingKeyDown();
        }

        private void StartObservingPointerDown()
        {
            this.Show();

            // The flag is cleared on pointer down, before the tap completes, so a later press or
            // Escape is filtered out even if this press never becomes a tap.
            this.OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().CanTransition)
                .Do(_ => this.GetPresenter().CanTransition = false)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    SolraRio.Utility.FirebaseAnalytics.Instance.LogEventBack(this.GetPresenter().AnalyticsSceneName);
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // Escape presses before the presenter's timeline-loaded signal are skipped, and
            // Take(1) keeps only the first press after it. If CanTransition is already false at
            // that moment, the press is used up and Escape does nothing afterwards.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipUntil(this.GetPresenter().LoadedCompleteTimelineAsObservable())
                .Take(1)
                .Where(_ => this.GetPresenter().CanTransition)
                .Do(_ => this.GetPresenter().CanTransition = false)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    SolraRio.Utility.FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}

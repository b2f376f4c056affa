/*
 * Drives the stamp screen's previous-page button. A press logs a tap event and asks the presenter
 * to go back straight away. After the tap completes, the button's Image is shown or hidden
 * depending on the page reached. Presses are throttled, and page changes reported by the presenter
 * can only turn the Image back on.
 */
using System;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using LifeFirebaseAnalytics = JalsaTia.Life.Application.FirebaseAnalytics;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class ButtonPrevious : UIBehaviour, IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 0.8f;

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingOnPointerDown();
            StartObservingOnPageChange();
        }

        private void StartObservingOnPointerDown()
        {
            // ThrottleFirst lets a press through and drops further presses for 0.8 seconds. After
            // the presenter call, the stream waits for one completed tap and keeps the Image
            // visible only while GetPage() is above 1; for example, a read of 1 hides it.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Do(_ =>
                {
                    FirebaseAnalytics<LifeFirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName
                        , "previous"
                    );
                    // Called at press time, before the tap completes, so the page check after the
                    // tap always runs after this call.
                    this.GetPresenter().OnTapButtonPrevious();
                })
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ => GetComponent<Image>().enabled = this.GetPresenter().GetPage() > 1)
                .AddTo(this);
        }

        private void StartObservingOnPageChange()
        {
            // Page changes above 1 only ever re-enable the Image, so hiding it happens solely in
            // the tap handler above.
            this.GetPresenter()
                .OnPageChangeObservable()
                .Where(page => page > 1)
                .Subscribe(_ => GetComponent<Image>().enabled = true)
                .AddTo(this);
        }
    }
}

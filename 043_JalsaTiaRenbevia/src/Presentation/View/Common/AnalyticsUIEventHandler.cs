/*
 * Sends analytics for a UI element according to its inspector-set event type. With Tap, each
 * pointer-down logs a tap event, throttled to at most one per second. With Show, one show event is
 * logged when Start runs. Both events carry the scene name from IAnalyticsPresenter.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using FirebaseAnalytics = JalsaTia.Renbevia.Utility.FirebaseAnalytics;

namespace JalsaTia.Renbevia.Presentation.View.Common
{
    public class AnalyticsUIEventHandler : UIBehaviour, IView
    {
        [SerializeField]
        private AnalyticsTriggerType AnalyticsTriggerType;
        [SerializeField]
        private AnalyticsEventType AnalyticsEventType;

        protected override void Start()
        {
            // The event type is read again on each press, while the Show case is checked only
            // once, in Start. ThrottleFirst drops presses that come within one second of a logged
            // one.
            this.OnPointerDownAsObservable()
                .Where(_ =>
                {
                    return AnalyticsEventType == AnalyticsEventType.Tap;
                })
                .ThrottleFirst(TimeSpan.FromSeconds(1.0))
                .Subscribe(_ =>
                {
                    AddTapEvent();
                })
                .AddTo(this);

            switch (AnalyticsEventType)
            {
                case AnalyticsEventType.Show:
                    AddShowEvent();
                    break;
            }
        }

        private void AddTapEvent()
        {
            // The logged trigger label is the enum member name in lower case, so renaming an enum
            // member changes the logged string.
            var triggerType = AnalyticsTriggerType.ToString().ToLower();

            FirebaseAnalytics.Instance.LogEventTap(
                this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName,
                triggerType
            );
        }

        private void AddShowEvent()
        {
            FirebaseAnalytics.Instance.LogEventShow(
                this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName
            );
        }
    }
}

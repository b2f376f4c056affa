/*
 * Logs analytics events for a UI element, chosen by its serialized event type. For Tap,
 * pointer-down presses log a tap event at most once per second; for Show, one show event is logged
 * at Start. Both take the scene name from the analytics presenter, and tap events also carry the
 * trigger type's name in lowercase.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Common
{
    public class AnalyticsUIEventHandler : UIBehaviour, IView
    {
        [SerializeField]
        private AnalyticsTriggerType AnalyticsTriggerType;

        [SerializeField]
        private AnalyticsEventType AnalyticsEventType;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            // The event-type filter runs on each press, so the subscription exists for every event
            // type but logs only for Tap; ThrottleFirst drops presses within a second of a passed
            // one.
            this.OnPointerDownAsObservable()
                .Where(_ => this.AnalyticsEventType == AnalyticsEventType.Tap)
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ => this.AddTapEvent())
                .AddTo(this);

            // A Show event is logged only once, on Start, not each time the object is re-enabled.
            if (this.AnalyticsEventType == AnalyticsEventType.Show)
            {
                this.AddShowEvent();
            }
        }

        private void AddTapEvent()
        {
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName,
                this.AnalyticsTriggerType.ToString().ToLower());
        }

        private void AddShowEvent()
        {
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(
                this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName);
        }
    }
}

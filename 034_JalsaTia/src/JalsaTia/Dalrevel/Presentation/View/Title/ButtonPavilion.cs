/*
 * Title screen button that sends a pointer press or the Escape key to the presenter's
 * OnTapButtonPavilion, logging the tap to analytics first. Start calls base.Start, registers the
 * event-activation handler and then subscribes. Both streams share the one-second
 * DURATION_SECONDS_ACTIVATE_BUTTON throttle, and each then waits for the first TapAsObservable
 * value before acting.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using Object = UnityEngine.Object;

namespace JalsaTia.Dalrevel.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            // Pointer presses are logged under the label "back", the same label ButtonBack uses.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");
                    this.GetPresenter().OnTapButtonPavilion();
                }).AddTo(this);

            // The EventActivator check comes before the throttle, so presses made while it is
            // inactive are dropped without opening a one-second window. EnableEscapeKey is checked
            // after the throttle, so a press it rejects still blocks further presses for one
            // second.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Singleton<EventActivator>.Instance.IsActive())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Where(_ => this.GetPresenter().EnableEscapeKey())
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().OnTapButtonPavilion();
                }).AddTo(this);
        }
    }
}

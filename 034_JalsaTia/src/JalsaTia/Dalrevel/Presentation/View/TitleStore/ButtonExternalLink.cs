/*
 * Store screen button that opens an external link through the presenter. Start runs base.Start and
 * registers the event-activation handler before subscribing. Pointer presses pass a one-second
 * throttle and then wait for the first TapAsObservable value, with sound turned off. What happens
 * after that depends on the platform the app is running on.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using System;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.View.TitleStore
{
    public class ButtonExternalLink : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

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
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: true, withSound: false).Take(1))
                .Subscribe(_ =>
                {
                    // On iPhone, the link action is passed to OpenParentalGate as its first
                    // callback instead of running directly, and the second callback does nothing.
                    // No "external_link" tap is logged in this branch. Other platforms log the tap
                    // and call OnTapButtonExternalLink at once.
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(
                            this.GetPresenter().OnTapButtonExternalLink,
                            () => { },
                            FirebaseAnalytics.Instance.GetPavilionName(),
                            this.GetPresenter().AnalyticsSceneName
                        );
                    }
                    else
                    {
                        FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "external_link");
                        this.GetPresenter().OnTapButtonExternalLink();
                    }
                }).AddTo(this);
        }
    }
}

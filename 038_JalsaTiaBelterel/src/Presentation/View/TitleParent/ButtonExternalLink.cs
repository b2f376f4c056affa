/*
 * Handles the external link button of the TitleParent scene: a pointer-down, throttled to one per
 * second, waits for the next tap and then routes to the presenter. On iPhone the presenter first
 * opens a parental gate, and only passing it calls OnTapExternalLinkButton; on other platforms the
 * tap is logged to analytics and the link handler runs at once.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.View.TitleParent
{
    /// <summary>
    /// 外部リンクボタンのView
    /// </summary>
    public class ButtonExternalLink : UIBehaviour, IButtonView
    {
        /// <summary>
        /// ボタンが有効になるまでの時間
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;
        
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingOnPointerDown();
        }

        /// <summary>
        /// タップの解析を開始
        /// </summary>
        private void StartObservingOnPointerDown()
        {
            // ThrottleFirst drops further pointer-downs for one second after an accepted one;
            // SelectMany then waits for the first tap after it, and AddTo ends the subscription
            // when this component is destroyed.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => OnPointerDown())
                .AddTo(this);
        }
        
        /// <summary>
        /// ボタンがタップされた時
        /// </summary>
        private void OnPointerDown()
        {
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // The success callback opens the link; the cancel callback does nothing.
                this.GetPresenter().OpenParentalGate(
                    () => this.GetPresenter().OnTapExternalLinkButton(),
                    () => {},
                    FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName(),
                    this.GetPresenter().AnalyticsSceneName);
            }
            else
            {
                // This method logs the tap event only on this non-iPhone branch.
                FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "external_link");
                this.GetPresenter().OnTapExternalLinkButton();
            }
        }
    }
}

/*
 * The title screen's back button. Either a pointer-down followed by a tap, or the Escape key, logs
 * the event and asks the presenter to return to the pavilion screen. Each path throttles input to
 * one accepted event per second.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Utility;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.SolnoNex.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, IButtonView, IView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            base.Start();

            // イベント許可
            this.RegisterEventActivationHandler();

            // ボタンが押された時の動作を登録
            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // ログ送信
                    FirebaseAnalytics.Instance.LogEventTap("title", "back");

                    // パビリオン画面に戻る時の動作登録
                    this.GetPresenter().OnClickButtonPavilion();
                })
                .AddTo(this);

            // Androidの戻るボタンが押された時の動作を登録する
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene())
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // ログ送信
                    FirebaseAnalytics.Instance.LogEventTap("title", "back_android");

                    // パビリオン画面に戻る時の動作登録
                    this.GetPresenter().OnClickButtonPavilion();
                });
        }
    }
}

/*
 * Turns a pointer press or the Escape key into a back action. Each path waits for one tap from
 * TapAsObservable, logs a Firebase Analytics tap under the presenter's scene name, and calls the
 * presenter's OnTapButtonBack. Both subscriptions end when this component's object is destroyed.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    /// <summary>タイトルストアシーンの戻るボタンの View（MVP の Presentation層 の View）</summary>
    public class BackButton : UIBehaviour, IButtonView, IView
    {
        protected override void Start()
        {
            StartObservingPointerDown();
            StartObservingKeyDown();
        }

        /// <summary>キーボードの ESC による ダウン処理の UniRx の監視開始</summary>
        private void StartObservingKeyDown()
        {
            // Escape presses are dropped while the Image's raycastTarget is false. Once one press
            // passes, SkipWhile stops checking, and Take(1) lets only that first accepted press
            // through.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Application.FirebaseAnalytics>.Instance
                        .LogEventTap<string>(this.GetPresenter().AnalyticsSceneName, "back_android");

                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }
        
        /// <summary>PointerDown の UniRx での監視開始</summary>
        private void StartObservingPointerDown()
        {
            // Pointer-downs within one second of an accepted one are ignored, and each accepted
            // press waits for a single tap before acting.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Application.FirebaseAnalytics>.Instance
                        .LogEventTap<string>(this.GetPresenter().AnalyticsSceneName, "back");

                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}

/*
 * Shared menu button that stays untappable until the clear-timeline signal arrives. After that, a
 * throttled tap or the Escape key logs an analytics tap named after the scene and calls
 * TransitionToMenuScene. Subclasses supply the signal, the scene name and the transition by
 * overriding the three virtual methods.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Utility;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ComponentExtension = UnityModule.ComponentExtension;

namespace JalsaTia.Obdara.Presentation.View.CommonBento
{
    /// <summary>
    /// Buttonコンポーネントの共通処理
    /// </summary>
    /// <remarks>
    /// ・メニューボタンタップ処理のみなので、全ゲームで使い回す
    /// ・2回タップ防止処理
    /// </remarks>
    [RequireComponent(typeof(Image))]
    public abstract class BaseButtonMenu : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
            // The raycast target is turned off below and restored only when
            // OnEndClearTimelineAsObservable emits. Key input bypasses raycasts, so the Escape
            // handler filters on the same flag to stay in step with pointer presses.
            base.Start();

            // イベント発火時のViewの描画をオンにする
            this.RegisterEventActivationHandler(true);

            // タップ判定を無効にする
            this.GetComponent<Image>().raycastTarget = false;

            // タイムラインのクリアビヘイビア終了を検知することをバインドする
            this.OnEndClearTimelineAsObservable().Subscribe(_ =>
            {
                // タップ判定を有効にする
                this.GetComponent<Image>().raycastTarget = true;
            }).AddTo(this);

            // タップ時の処理
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // 【計測イベント】タップしたボタンをカウント
                    FirebaseAnalytics.Instance.LogEventTap(this.GetSceneName().ToString().CamelToSnake(),
                        "menu");

                    this.TransitionToMenuScene();
                }).AddTo(this);

            // 戻るボタンをタップしたらボタンを押した処理と同じにする
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // 【計測イベント】タップしたボタンをカウント
                    FirebaseAnalytics.Instance.LogEventTap(this.GetSceneName().ToString().CamelToSnake(),
                        "menu_android");

                    // Escape logs the label menu_android instead of menu, so analytics can tell
                    // the back key from a tap; both paths use the same throttle length.
                    this.TransitionToMenuScene();
                }).AddTo(this);
        }

        protected virtual IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // This emits one value on subscription, so a subclass that keeps the default becomes
            // tappable during Start, right after being disabled.
            return Observable.ReturnUnit();
        }

        protected virtual SceneName GetSceneName()
        {
            // The returned name, passed through CamelToSnake, becomes the first argument of every
            // tap event this button logs.
            return SceneName.CharacterSelect;
        }

        /// <summary>
        /// Empty by default: unless a subclass overrides it, taps are only logged.
        /// </summary>
        protected virtual void TransitionToMenuScene()
        {
        }
    }
}

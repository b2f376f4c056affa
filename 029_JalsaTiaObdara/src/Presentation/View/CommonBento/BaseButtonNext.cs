/*
 * Shared next button that stays untappable until the clear-timeline signal. On that signal it
 * becomes tappable and starts its waiting motion through Wait. A throttled tap then logs a next
 * tap event for the scene and calls TransitionToNextScene. Subclasses override the signal, the
 * scene name and the transition.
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
    /// ・次ボタンタップ処理のみなので、全ゲームで使い回す
    /// ・2回タップ防止処理
    /// </remarks>
    [RequireComponent(typeof(Image))]
    public abstract class BaseButtonNext : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
            // Unlike the menu button there is no Escape handler. Only pointer presses can trigger
            // it, and the disabled raycast target blocks those until the signal arrives.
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

                // 通常待機モーションに移行
                this.Wait();
            }).AddTo(this);

            // タップ時の処理
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // 【計測イベント】タップしたボタンをカウント
                    FirebaseAnalytics.Instance.LogEventTap(this.GetSceneName().ToString().CamelToSnake(),
                        "next");

                    this.TransitionToNextScene();
                }).AddTo(this);
        }

        protected virtual IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // The default emits at once on subscribe, so Wait runs and tapping is enabled during
            // Start.
            return Observable.ReturnUnit();
        }

        protected virtual SceneName GetSceneName()
        {
            // Supplies the first argument of the logged tap event after CamelToSnake.
            return SceneName.CharacterSelect;
        }

        /// <summary>
        /// Does nothing by default, so a tap is counted but the scene stays.
        /// </summary>
        protected virtual void TransitionToNextScene()
        {
        }
    }
}

/*
 * Back button from the title screen to the pavilion. It fires on a pointer-down or on the Android
 * back key. Both paths are throttled to once per second, wait for TapAsObservable, log a distinct
 * analytics tap event and have the presenter load the pavilion scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// 「パビリオン」ボタンのビュー
    /// </summary>
    public class ButtonPavilion : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Androidのバックキー
        /// </summary>
        private const KeyCode KEYCODE_ANDROID_BACK = KeyCode.Escape;

        /// <summary>
        /// ボタン有効化するまでの時間
        /// </summary>
        private static readonly float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();

            // アニメーションでタイトルのボタンを表示する前にイベント有効化
            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ =>
                {
                    return this.TapAsObservable().Take(1);
                })
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "back");
                    this.GetPresenter().LoadJalsaTiaScene();
                })
                .AddTo(this);

            // UNITY-1573の対応① : Android端末の物理バックキーでパビリオンシーンへ遷移できるようにする
            this.OnKeyDownAsObservable(KEYCODE_ANDROID_BACK)
                .SkipWhile(__ =>
                {
                    // SkipWhile drops key presses only until the first one made while no additive
                    // scene is loaded. After that, presses pass this step even if an additive
                    // scene is loaded again, which leaves the EventActivator check as the gate.
                    return this.GetPresenter().LoadedAdditiveScene();
                })
                .Where(_ =>
                {
                    // The title controller deactivates the EventActivator at start and reactivates
                    // it when the Show timeline stops or the parent scene unloads, so during the
                    // intro the back key does nothing.
                    return Singleton<EventActivator>.Instance.IsActive();
                })
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ =>
                {
                    return this.TapAsObservable().Take(1);
                })
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "back_android");
                    this.GetPresenter().LoadJalsaTiaScene();
                });
        }
    }
}

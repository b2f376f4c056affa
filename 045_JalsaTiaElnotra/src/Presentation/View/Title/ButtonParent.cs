/*
 * Parental gate button on the title screen. A pointer-down, throttled to one per second, waits for
 * the first result of TapAsObservable. That result logs an analytics tap event and has the
 * presenter load the parent scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// 「保護者ゲート」のボタンのビュー
    /// </summary>
    public class ButtonParent : UIBehaviour, IButtonView
    {
        /// <summary>
        /// ボタン有効化するまでの時間
        /// </summary>
        private static readonly float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();

            // アニメーションでタイトルのボタンを表示する前にイベント有効化
            this.RegisterEventActivationHandler();

            // Each accepted press starts its own one-shot tap stream, so a press after the
            // one-second window can trigger the load again.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ =>
                {
                    return this.TapAsObservable().Take(1);
                })
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "parent");
                    this.GetPresenter().LoadTitleParentScene();
                })
                .AddTo(this);
        }
    }
}

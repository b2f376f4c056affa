/*
 * Time-limit gauge that slides a mask horizontally between two marker transforms. When the
 * tutorial scene unloads, it plays a one-second intro sweep from the finish marker to the start
 * marker. After the timer starts, every timer change places the mask by linear interpolation on
 * the remaining-time rate.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Common
{
    /// <summary>
    /// 制限時間用ゲージ
    /// </summary>
    public class TimerGauge : UIBehaviour, IView
    {
        // ----------------------------
        // フィールド
        // ----------------------------

        [SerializeField] RectTransform Mask;

        /// <summary>
        /// StartMask and FinishMask supply only x positions. The mask sits at StartMask's x when
        /// the rate is 1 and at FinishMask's x when the rate is 0.
        /// </summary>
        [SerializeField] RectTransform StartMask;

        [SerializeField] RectTransform FinishMask;

        // ----------------------------
        // 初期化
        // ----------------------------

        protected override void Start()
        {
            base.Start();

            var presenter = this.GetPresenter<ITimerGaugePresenter>();

            presenter
                .OnUnloadTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ => this.PlayStartAnimation())
                .AddTo(this);

            presenter
                .OnTimerStartAsObservable()
                .Take(1)
                .Subscribe(_ => 
                {
                    // This inner subscription is created only after the first timer-start value,
                    // so timer changes before that point are ignored.
                    presenter.OnChangeTimerAsObservable()
                        .Subscribe(__ => {
                            var remainingTimeRate = presenter.GetRemainingTimeRate();
                            // x = Finish + (Start − Finish) × rate, and y is kept. For example,
                            // Start 100, Finish −200 and rate 0.25 give x = −200 + 300 × 0.25 =
                            // −125.
                            Mask.localPosition = new Vector2(FinishMask.localPosition.x + (StartMask.localPosition.x - FinishMask.localPosition.x) * remainingTimeRate, Mask.localPosition.y);
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        // ----------------------------
        // アニメーション再生
        // ----------------------------

        /// <summary>
        /// スタート演出用アニメーション再生
        /// </summary>
        private void PlayStartAnimation()
        {
            // Eases x from FinishMask to StartMask over 1 second with InOutCircular, ending where
            // a rate of 1 would place the mask.
            ObservableTween.Tween(FinishMask.localPosition.x, StartMask.localPosition.x, 1f, UniRx.ObservableTween.EaseType.InOutCircular)
                .Subscribe(x => Mask.localPosition = new Vector2(x, Mask.localPosition.y))
                .AddTo(this);
        }
    }
}

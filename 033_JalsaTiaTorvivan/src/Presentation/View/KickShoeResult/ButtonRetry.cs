/*
 * Retry button on the kick-shoe result screen, which returns to the previous scene through the
 * presenter. Like ButtonNext, it registers its activation handler once the image's alpha reaches
 * 1. It takes the first pointer-down made while the image accepts raycasts, and Escape runs the
 * same retry path under its own analytics label.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeResult
{
    /// <summary>
    /// [View] リトライボタン  
    /// </summary>
    public class ButtonRetry : UIBehaviour, IButtonView
    {
        [SerializeField]
        private Image _buttonImage = default;

        /// <summary>
        /// 生成時に一度だけ実行されるメソッド
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // ボタンの表示状態を監視して、表示終了後にタップ可能にする
            this.ObserveEveryValueChanged(_ => _buttonImage.color.a)
                .Where(_ => _buttonImage.color.a >= 1f)
                .Take(1)
                .Subscribe(_ => this.RegisterEventActivationHandler())
                .AddTo(this);

            // タップ時、前のシーンに移行
            this.OnPointerDownAsObservable()
                .Where(_ => _buttonImage.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => 
                {
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_result", "retry");
                    this.GetPresenter().ToPrevScene();
                }).AddTo(this);

            // esc押下でタップ判定と同じ
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => _buttonImage.raycastTarget)
                .Take(1)             
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => 
                {
                    // Escape is taken only while raycastTarget is set, the same gate the pointer
                    // path uses. The retry_android label lets analytics tell the key apart from a
                    // tap.
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_result", "retry_android");
                    this.GetPresenter().ToPrevScene();
                })
                .AddTo(this);
        }
    }
}

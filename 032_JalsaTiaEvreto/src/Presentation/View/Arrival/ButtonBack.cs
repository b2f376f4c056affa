/*
 * Implements the back button. Start opens two independent one-shot chains: one from a pointer
 * down, one from the Escape key. Both pass through TapAsObservable with sound and event-activation
 * handling. Each then logs an analytics tap with its own label and calls OnTapButtonBack on the
 * presenter returned by this namespace's GetPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Arrival
{
    /// <summary>
    /// 戻るボタン
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        #region Events

        /// <summary>
        /// 開始処理を行う
        /// </summary>
        protected override void Start()
        {
            // 基底の処理を呼ぶ
            base.Start();

            // タップの監視を開始する
            StartObservingPointerDown();

            // エスケープキー入力の監視を開始する
            StartObservingKeyDown();
        }
        #endregion


        #region Functions
        /// <summary>
        /// タップの監視を開始する
        /// </summary>
        private void StartObservingPointerDown()
        {
            // Take(1) on the pointer-down stream and on the inner tap stream makes this chain fire
            // at most once. After the first confirmed tap it completes. AddTo(this) ends the
            // subscription when the component is destroyed.
            this
                .OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: true).Take(1))
                .Subscribe(_ =>
                {
                    // The label "back" separates pointer taps from the Escape path, which logs
                    // "back_android".
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");

                    // 戻るボタンがタップされた時の処理を行う
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }


        /// <summary>
        /// エスケープキー入力の監視を開始する
        /// </summary>
        private void StartObservingKeyDown()
        {
            // SkipWhile drops Escape presses while the Image's raycastTarget is off. Once one
            // press gets through, Take(1) ends the chain. The object needs an Image component,
            // because GetComponent<Image>() is read on every skipped press.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                      .SkipWhile(x => !gameObject.GetComponent<Image>().raycastTarget)  // 画像がインタラクティブではない場合、処理を飛ばす
                      .Take(1)
                      .SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: true).Take(1))
                      .Subscribe(_ =>
                      {
                          // The separate label tells Escape or hardware-back presses apart from
                          // screen taps in analytics.
                          FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

                          // 戻るボタンがタップされた時の処理を行う
                          this.GetPresenter().OnTapButtonBack();
                      })
                      .AddTo(this);
        }
        #endregion
    }
}

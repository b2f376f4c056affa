/*
 * Closes the tutorial from either a tap or the Escape key. Each path logs a tap event with its own
 * label, then calls the presenter's close handler. Start caches the Image component because the
 * key path accepts Escape only while that image is a raycast target. Each path takes only its
 * first trigger through Take(1) before moving on to TapAsObservable, so later presses on the same
 * path are ignored. The Image must be fetched before any Escape press arrives.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvoraTutorial
{
    //====================================================================================================
    /// <summary>
    /// ボタンXビューです
    /// </summary>
    //====================================================================================================
    public class ButtonClose : UIBehaviour, IButtonView, IView
    {
        #region // PROPERTIES

        // 画像
        private Image Image { get; set; }

        #endregion

        #region // UNITY CALLBACK METHODS

        // 開始時
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // 画像の取得
            Image = GetComponent<Image>();


            // タップされた
            this.OnPointerDownAsObservable()
                    .Take(1)
                    .SelectMany(_ => this.TapAsObservable())
                    .Subscribe(_ => {
                        // ログの送信
                        FirebaseAnalytics.Instance.LogEventTap("pour_lorvora_tutorial", "close");
                        // ボタンがクリックされました
                        this.GetPresenter()
                            .OnClickButtonClose();
                    });

            // バックキーのストリーム
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Image.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ => {
                    // ログの送信
                    FirebaseAnalytics.Instance.LogEventTap("pour_lorvora_tutorial", "close_android");
                    // ボタンがクリックされました
                    this.GetPresenter()
                        .OnClickButtonClose();
                });
        }

        #endregion
    }
}

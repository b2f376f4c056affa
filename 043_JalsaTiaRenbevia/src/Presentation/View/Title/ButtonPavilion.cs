/*
 * Goes back to the pavilion menu through the presenter, either by a press or by the Escape key.
 * Both paths end in OnClickButtonPavilion. Each path has its own one-second ThrottleFirst, so a
 * press and a key within the same second can both get through.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, IButtonView
    {
        #region Constant
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "メニューにもどる？";
        private const string DIALOG_BUTTON_LABEL_YES = "はい";
        private const string DIALOG_BUTTON_LABEL_NO = "いいえ";

        // 二度押し禁止の時間
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;
        #endregion

        /// <summary>
        /// ダイアログを開けるかどうか
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // The throttle comes before SelectMany, so a second press within one second is dropped
            // before it can start another tap stream.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnClickButtonPavilion();
                })
                .AddTo(this);

            // Unity also reports the Android back key as Escape. The filters run before the
            // throttle, so an ignored key press does not start the one-second window. A key press
            // is ignored while an additive scene is loaded, while the Image takes no raycasts, or
            // while the object is inactive.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => !this.GetPresenter().LoadedAdditiveScene())
                .Where(_ => GetComponent<Image>().raycastTarget && gameObject.activeSelf)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // 戻るボタンのフローを送信
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back_android");
                    this.GetPresenter().OnClickButtonPavilion();
                })
                .AddTo(this);
        }
    }
}

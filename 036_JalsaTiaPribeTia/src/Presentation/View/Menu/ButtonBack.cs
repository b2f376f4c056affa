/*
 * Sends the menu back request to the presenter on a tap or on Escape, logging an analytics tap
 * event first. The pointer path has no Take, so every pointer-down followed by a tap sends the
 * request again. The Escape path fires only once, and only while the image accepts raycasts.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.Menu
{
    /// <summary>
    /// 戻るボタンビュー
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<PribeTia.Utilty.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");

                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);
            
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ =>
                {
                    // The Image is looked up on each Escape press. Unlike CloseButton, this check
                    // does not look at whether the object is active.
                    return GetComponent<Image>().raycastTarget;
                })
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<PribeTia.Utilty.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);
        }
    }
}

/*
 * Shows the title banner ad icon. Each banner model from the presenter is loaded; then event
 * activation is registered, the icon texture is set and the Show animation is triggered. If that
 * chain errors, the icon object is destroyed. Pointer-downs open the title advertise scene, at
 * most once per second.
 */
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// タイトル広告のアイコン画像を管理するクラス
    /// </summary>
    public class AdvertiseIcon : UIBehaviour, IButtonView
    {
        /// <summary>
        /// 表示する際のトリガー名
        /// </summary>
        private const string TRIGGER_NAME_SHOW = "Show";

        /// <summary>
        /// ボタン有効化するまでの時間
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();

            this.GetPresenter().GetBannerModelAsObservable()
                .SelectMany(bannerModel =>
                {
                    return bannerModel.LoadAsObservable();
                })
                .Subscribe(
                    bannerModel =>
                    {
                        // アニメーションで広告のボタンを表示する前にイベント有効化
                        this.RegisterEventActivationHandler();

                        // Icon is read only after LoadAsObservable emits the model, so the texture
                        // comes from the loaded model.
                        this.GetComponent<RawImage>().texture = bannerModel.Icon.Value;

                        // アニメーションで広告のボタンを表示する
                        this.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                    },
                    exception =>
                    {
                        // Any error from the banner source or from the load removes the icon for
                        // the rest of the scene.
                        Destroy(this.gameObject);
                    })
                .AddTo(this);

            // ThrottleFirst passes a press and drops the rest for one second. For example, presses
            // at 0s, 0.4s and 1.2s open the scene at 0s and 1.2s. Presses are not gated on the ad
            // having loaded.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ =>
                {
                    this.GetPresenter().LoadTitleAdvertiseScene();
                })
                .AddTo(this);
        }
    }
}

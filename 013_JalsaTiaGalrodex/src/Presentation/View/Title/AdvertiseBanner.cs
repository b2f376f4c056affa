/*
 * Title advertise banner: for each banner model the presenter emits, it loads the icon, shows it
 * at its native size and fires the "Show" animation trigger. A pointer down on the banner loads
 * the title advertise scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Title {
    /// <summary>
    /// タイトルの広告バナー
    /// </summary>
    [RequireComponent(typeof(RawImage))]
    [RequireComponent(typeof(Animator))]
    public class AdvertiseBanner : UIBehaviour, IView {
        private RawImage RawImage { get; set; }
        private Animator Animator { get; set; }

        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.RawImage = GetComponent<RawImage>();
            this.Animator = GetComponent<Animator>();

            // SelectMany starts one icon load per banner model, and each texture that arrives
            // replaces the previous one on the RawImage.
            this.GetPresenter().GetBannerModelAsObservable()
                .SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
                .Subscribe(texture => {
                    this.RawImage.texture = texture;
                    this.RawImage.SetNativeSize();
                    this.Animator.SetTrigger("Show");
                });

            // ThrottleFirst passes the first pointer down and drops the rest until
            // Constants.DurationSecondsActivateButton seconds have passed.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DurationSecondsActivateButton))
                .Subscribe(_ => this.GetPresenter().LoadTitleAdvertiseScene());
        }
    }
}

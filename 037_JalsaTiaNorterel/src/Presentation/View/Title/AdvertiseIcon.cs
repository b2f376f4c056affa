/*
 * Shows a banner icon on the title screen and opens the advertise scene when pressed. The icon is
 * loaded for each banner model the presenter emits. Each loaded texture replaces the RawImage's
 * texture and fires the Show animation trigger.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Norterel.Presentation.View.Title
{
    public class AdvertiseIcon : UIBehaviour, IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";

        protected override void Start()
        {
            base.Start();

            StartObserving();
        }

        private void StartObserving()
        {
            this.GetPresenter()
                .GetBannerModelAsObservable()
                .SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
                .Subscribe(texture =>
                {
                    GetComponent<RawImage>().texture = texture;
                    GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                })
                .AddTo(this);

            // Any pointer down starts the load at once, without waiting for release.
            this.OnPointerDownAsObservable()
                .Subscribe(_ => this.GetPresenter().LoadTitleAdvertiseScene())
                .AddTo(this);
        }
    }
}

/*
 * Shows a banner icon on the title screen. When the component starts, it waits for the presenter's
 * banner model, loads that model's icon texture, shows it on the RawImage and fires the Animator's
 * "Show" trigger. A pointer down asks the presenter to load the title advertise scene. Both
 * subscriptions end with this component through AddTo.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility.Extension;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Utility;
using JetBrains.Annotations;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Presentation.Presenter.Launcher;
using JalsaTia.Common.Advertise.Presentation.Presenter;

namespace JalsaTia.Velnedex.Presentation.View.Title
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
            this
                .GetPresenter()
                .GetBannerModelAsObservable()
                .SelectMany(bannerModel =>
                {
                    return bannerModel.LoadIconAsObservable();
                })
                .Subscribe(texture =>
                {
                    // Both RawImage and Animator must be on the same GameObject, since they are
                    // fetched with GetComponent on every texture.
                    GetComponent<RawImage>().texture = texture;
                    GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                })
                .AddTo(this);

            // The tap subscription does not wait for the icon, so a press before the texture
            // arrives still opens the advertise scene.
            this
                .OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    this
                      .GetPresenter()
                      .LoadTitleAdvertiseScene();
                })
                .AddTo(this);
        }
    }
}

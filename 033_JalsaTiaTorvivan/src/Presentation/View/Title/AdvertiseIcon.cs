/*
 * Shows an advertising banner icon on the title screen. Each banner model from the presenter is
 * loaded first. Then its icon becomes the RawImage texture, the "Show" animator trigger fires, and
 * a pointer-down handler is added that loads the title advertise scene.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torvivan.Presentation.View.Title
{

    public class AdvertiseIcon : UIBehaviour, IView
    {
        //----------------------------
        // Constants
        //----------------------------
        private const string TRIGGER_NAME_SHOW = "Show";

        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start()
        {
            base.Start();
            this.GetPresenter().GetBannerModelAsObservable().SelectMany(bannerModel => bannerModel.LoadAsObservable()).Subscribe(bannerModel =>
            {
                // SelectMany emits a model only after its LoadAsObservable does, so Icon.Value is
                // read after loading.
                GetComponent<RawImage>().texture = bannerModel.Icon.Value;
                GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);

                (this as UIBehaviour).OnPointerDownAsObservable().Subscribe(_ =>
                {
                    // This handler is attached only after an icon is shown, so presses before then
                    // do nothing.
                    this.GetPresenter().LoadTitleAdvertiseScene();
                });

            });
        }
    }
}

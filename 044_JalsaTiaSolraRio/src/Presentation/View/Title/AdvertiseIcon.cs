/*
 * Title-scene advertisement icon. For each banner model the presenter emits, it loads the icon,
 * puts the texture on its RawImage and fires the Show trigger; a pointer-down asks the presenter
 * to load the advertise scene.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.View.Title
{
    public class AdvertiseIcon : UIBehaviour,
        IView
    {
        /// <summary>
        /// Must match a trigger parameter name in this object's Animator controller.
        /// </summary>
        const string TRIGGER_NAME_SHOW = "Show";

        protected override void Start()
        {
            base.Start();
            StartObserving();
        }

        void StartObserving()
        {
            this.GetPresenter()
                .GetBannerModelAsObservable()
                .SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
                .Subscribe(texture =>
                {
                    GetComponent<RawImage>().texture = texture;
                    GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                });

            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().LoadTitleAdvertiseScene();
                });
        }

    }
}

/*
 * Colors a curtain backdrop from the stage curtain presenter. The backdrop gets the back color,
 * and every child Image gets the pleat color.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Utility;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.Component
{
    [RequireComponent(typeof(Image))]
    public class CurtainBack : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            var image = GetComponent<Image>();
            // The back color is applied once, at Start; later presenter changes are not picked up.
            image.color = this.GetPresenter<IStageCurtainPresenter>().GetCurtainBackColor();

            // GetComponentsInChildren also returns the Image on this same object, so the loop has
            // to skip it.
            var pleatImageList = GetComponentsInChildren<Image>();
            foreach (var pleatImage in pleatImageList)
            {
                // Compares by reference against the backdrop Image fetched above.
                if (pleatImage == image) continue;    // 自分自身は除外
                pleatImage.color = this.GetPresenter<IStageCurtainPresenter>().GetCurtainBackPleatColor();
            }
        }
    }
}

/*
 * Sets the curtain side Image's sprite from the stage curtain presenter once, at Start.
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
    public class CurtainSide : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            var image = GetComponent<Image>();
            // Replaces the sprite on the required Image; the presenter chooses which sprite is
            // shown.
            image.sprite = this.GetPresenter<IStageCurtainPresenter>().GetCurtainSideSprite();
        }
    }
}

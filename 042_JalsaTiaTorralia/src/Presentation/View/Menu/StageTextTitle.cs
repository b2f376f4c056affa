/*
 * Sets the stage title Image's sprite from the stage curtain presenter's title sprite once, at
 * Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
    [RequireComponent(typeof(Image))]
    public class StageTextTitle : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            var image = GetComponent<Image>();
            // The sprite is read a single time at Start; the presenter chooses which title sprite
            // is shown.
            image.sprite = this.GetPresenter<IStageCurtainPresenter>().GetCurtainTitleSprite();
        }
    }
}

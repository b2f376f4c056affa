/*
 * Sets the stamp list title's Image sprite from the stamp list presenter once, at Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.Component
{
    [RequireComponent(typeof(Image))]
    public class StampListTitle : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            var image = GetComponent<Image>();
            // The sprite is read once at Start; the presenter chooses which title sprite is shown.
            image.sprite = this.GetPresenter<IStampListPresenter>().GetStampTitleSprite();
        }
    }
}

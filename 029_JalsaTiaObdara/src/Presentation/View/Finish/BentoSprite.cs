/*
 * Shows the finished bento on Start by putting the presenter's sprite on the required Image, but
 * only when a sprite is returned.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.Finish
{
    [RequireComponent(typeof(Image))]
    public class BentoSprite : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            var sprite = this.GetPresenter().GetFinishBentoSprite();

            if (sprite != null)
            {
                var image = GetComponent<Image>();
                image.sprite = sprite;
                // SetNativeSize sizes the rect to the sprite's own pixel size. When the sprite is
                // null, the Image keeps its current sprite and size.
                image.SetNativeSize();
            }
        }
    }
}

/*
 * Displays one sticker from an injected sticker model. Inject must set the model before Start
 * runs. If no model has been injected by then, Start returns and the Image is left untouched.
 * Otherwise the model's sprite is shown at its native size and the object is moved to the model's
 * position.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class MakedSticker:
        AvatarBaseView,
        IInjectableView<IStickerModel>
    {
        //-------------------------------------------------------------
        // Property.

        private IStickerModel StickerModel { get; set; }
        private Image Image { get; set; }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        public void Inject (IStickerModel model) {
            // Only stores the model; the Image is not touched until Start.
            StickerModel = model;
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        protected override void Start () {
            base.Start();

            // Without a model there is nothing to show, so the view is left as authored.
            if (StickerModel == null) {
                return;
            }

            Initialize();
        }

        private void Initialize () {
            Image = GetComponent<Image>();

            // Turning off raycast targeting stops the sticker from catching pointer events, so
            // they pass to whatever is underneath.
            Image.raycastTarget = false;
            Image.sprite = StickerModel.Image;
            Image.SetNativeSize();
            // The position is applied as a local position, relative to this object's parent.
            transform.localPosition = StickerModel.Position;
        }
        //-------------------------------------------------------------
    }
}

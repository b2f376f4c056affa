/*
 * Shows the current card. At start it sets the sprite of the required Image component to the image
 * of the card returned by GetLalapiCard.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ViewExtension = JalsaTia.Life.Presentation.View.RewardStampCard.ViewExtension;

namespace JalsaTia.Life.Presentation.View.RewardStampCard
{
    [RequireComponent(typeof(Image))]
    public class LalapiCard : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            GetComponent<Image>().sprite = this.GetPresenter().GetLalapiCard().Image;
        }
    }
}

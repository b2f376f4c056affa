/*
 * Shows the card of the card detail scene: on Start it reads the presenter's Lalapi card and
 * copies that card's Image sprite into the Image component wired in the Inspector.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.CardDetail
{
    public class LalapiCard : UIBehaviour, IView
    {
        // ----------------------------------------------------- //
        // Inspector fields
        // ----------------------------------------------------- //

        [SerializeField] private Image image;

        // ----------------------------------------------------- //
        // Editors
        // ----------------------------------------------------- //

        private Image Image { get { return this.image; } }

        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.InitializeCard();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void InitializeCard()
        {
            // Runs once, from Start, so the sprite reflects the card the presenter returns at that
            // moment; the image field must be assigned in the Inspector or this assignment throws.
            this.Image.sprite = this.GetPresenter().GetLalapiCard().Image;
        }
    }
}

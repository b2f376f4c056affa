/*
 * Sets the required Image to the presenter's clerk sprite on Start, assigning whatever is
 * returned, null included.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Application.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.Finish
{
    [RequireComponent(typeof(Image))]
    public class Clerk : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            GetComponent<Image>().sprite = this.GetPresenter().GetClerkSprite();
        }
    }
}

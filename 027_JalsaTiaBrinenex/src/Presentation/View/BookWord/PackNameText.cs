/*
 * Once at Start, puts the selected pack's name image into this object's Image; pack changes after
 * that are not picked up here.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace Presentation.View.BookWord
{
    public class PackNameText : UIBehaviour, IButtonView, IView
    {
        protected override void Start()
        {
            GetComponent<Image>().sprite = this.GetPresenter().GetSelectedPackModel().NameImage;
        }
    }
}

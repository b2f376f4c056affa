/*
 * On Start, sets its own Image sprite once to the image of the presenter's selected pack model. A
 * selection made after Start does not change it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.SelectPackage
{
    public class Package : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
            gameObject.GetComponent<Image>().sprite = this.GetPresenter().GetSelectedPackModel().Image;
        }
    }
}

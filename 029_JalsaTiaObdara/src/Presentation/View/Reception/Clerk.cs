/*
 * At Start, sets this object's Image sprite to whatever sprite the reception presenter returns
 * from GetClerkSprite.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Presentation.View.Reception
{
    [RequireComponent(typeof(UnityEngine.UI.Image))]
    public class Clerk :
        UIBehaviour,
        IView
    {
        protected override void Start()
        {
            base.Start();
            
            GetComponent<UnityEngine.UI.Image>().sprite = this.GetPresenter().GetClerkSprite();
        }
    }
}

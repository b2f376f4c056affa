/*
 * At Start, hides this object when the presenter's IsMan returns true and shows it otherwise.
 */
using JalsaTia.Obdara.Presentation.Presenter;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class ShootHair :
            UIBehaviour,
        Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
            gameObject.SetActive(!this.GetPresenter().IsMan());
        }
    }
}

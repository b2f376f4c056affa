/*
 * When the screen starts, this object is deactivated if the result presenter's current point is at
 * or above MaxPoint. Otherwise it is left as it is.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class PlateMore : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            if(this.GetPresenter().GetCurrentPoint() >= Constants.MaxPoint){
                gameObject.SetActive(false);
            }
        }
    }
}

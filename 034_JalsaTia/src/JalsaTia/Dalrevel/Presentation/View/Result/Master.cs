/*
 * When the screen starts, this object's RectTransform is moved 70 units down if the current point
 * is at or above MaxPoint. Below that, it keeps its place in the layout.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class Master : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            if(this.GetPresenter().GetCurrentPoint() >= Constants.MaxPoint){
                var resultMaster = gameObject.GetComponent<RectTransform>();
                var anc = resultMaster.anchoredPosition;
                // anchoredPosition is a Vector2 value, so it is changed on a local copy and then
                // written back.
                anc.y -= 70;
                resultMaster.anchoredPosition = anc;
            }
        }
    }
}

/*
 * When the screen starts, this Image's sprite is swapped for the serialized TextSubject1111 sprite
 * if the current point is at or above MaxPoint. Below it, the sprite set in the scene is kept.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class SubjectPlate : UIBehaviour, IButtonView
    {
        [SerializeField]
        private Sprite textSubject1111;
        private Sprite TextSubject1111 {
            get {
                return this.textSubject1111;
            }
        }

        protected override void Start()
        {
            if(this.GetPresenter().GetCurrentPoint() >= Constants.MaxPoint){
                this.GetComponent<Image>().sprite = TextSubject1111;
            }
        }
    }
}

/*
 * When the screen starts, this object's Image sprite is set to the Image of the presenter's master
 * comment model. SoundForbid takes its clip from that same model.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class TextForbid : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            this.GetComponent<Image>().sprite = this.GetPresenter().MasterCommentModel.Image;
        }
    }
}

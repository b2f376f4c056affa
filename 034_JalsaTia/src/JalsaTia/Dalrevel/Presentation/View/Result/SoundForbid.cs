/*
 * When the screen starts, the presenter's master comment clip is loaded into this object's
 * AudioSource. The clip is played once after a 0.1 second delay.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using UniRx;
using System;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class SoundForbid : UIBehaviour, IButtonView
    {
        private AudioSource AudioSource {get;set;}
        protected override void Start()
        {
            this.AudioSource = GetComponent<AudioSource>();
            this.AudioSource.clip = this.GetPresenter().MasterCommentModel.Comment;
            
            // The delayed play is tied to this component with AddTo, so it does not fire if the
            // component is destroyed first.
            Observable.Return(Unit.Default).Delay(TimeSpan.FromSeconds(0.1f)).Subscribe(_ =>
            {
                this.AudioSource.Play();
            }).AddTo(this);
        }
    }
}

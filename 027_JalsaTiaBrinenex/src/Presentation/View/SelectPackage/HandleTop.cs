/*
 * Drives the handle on the package selection screen. On Start it has the presenter pick a pack at
 * random. A tap then plays the slot timeline, plays the chosen pack's audio when the timeline
 * stops, and hands over to the presenter three seconds later.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityModule.Event.UIEvent;
using UnityEngine.EventSystems;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Data.Entity;
using System;
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Brinenex.Presentation.View.SelectPackage
{
    public class HandleTop : UIBehaviour, IView, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
            base.Start();
    	    this.RegisterEventActivationHandler();
            this.GetPresenter().SelectPackRandomly();

            // Each pointer down waits for exactly one tap. Every such tap logs the event and
            // starts the slot movie.
            this.OnPointerDownAsObservable().SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("select_package", "handle");
                    PlayMovie();
                });
        }

        private void PlayMovie()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.SelectPackage.Slot).Play();
            // When the slot timeline stops, the selected pack's clip is set and played, and the
            // presenter's handler runs three seconds later. AddTo ends this subscription when the
            // object is destroyed.
            this.GetPresenter().GetPlayableDirector(TimelineName.SelectPackage.Slot).OnBehaviourStopAsObservable()
                .Do(_ =>
                {
                    GetComponent<AudioSource>().clip = this.GetPresenter().GetSelectedPackModel().Audio;
                    GetComponent<AudioSource>().Play();
                })
                .Delay(TimeSpan.FromSeconds(3))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnClickHandleTop();
                })
                .AddTo(this);
        }
    }
}

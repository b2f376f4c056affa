/*
 * Keeps the ladle out of pointer hits until the Ladleout timeline stops, and lets a left swipe on
 * it play the Clear timeline. Both timelines come from the scene presenter, and the subscriptions
 * last as long as this component.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Domain.Component;
using JalsaTia.Obdara.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;
using Entity = JalsaTia.Obdara.Data.Entity;

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
    [RequireComponent(typeof(Image), typeof(Gesture))]
    public class Ladle : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            // Turning off raycastTarget means the Image does not catch pointer events before
            // Ladleout has finished.
            GetComponent<Image>().raycastTarget = false;

            this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Ladleout)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    GetComponent<Image>().raycastTarget = true;
                })
                .AddTo(this);

            GetComponent<Gesture>().OnSwipeLeftAsObservable
                .Subscribe(_ =>
                {
                    // The subscription stays active, so every left swipe plays Clear again.
                    this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Clear).PlayWithLog(Enumerate.SceneName.CookFriedChickenBento);
                })
                .AddTo(this);           
        }
    }
}

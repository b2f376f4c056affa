/*
 * Chains the pump scene's timelines: when the PumpWater behaviour starts playing, the SprayWater
 * timeline is started, and when SprayWater's behaviour stops, the presenter moves on to the next
 * scene.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName.MiningGasPump;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasPump
{
    public class Controller : Controller<Controller, MiningGasPumpPresenter, MiningGasPumpPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // Both subscriptions are tied to this controller with AddTo, so they end when it is
            // destroyed; SprayWater starts as soon as PumpWater's behaviour plays, not after it
            // ends.
            this.GetPresenter().GetPlayableDirector(TimelineName.PumpWater)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().GetPlayableDirector(TimelineName.SprayWater).Play();
                })
                .AddTo(this);
            
            this.GetPresenter().GetPlayableDirector(TimelineName.SprayWater)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().TransitionToNextScene();
                })
                .AddTo(this);
        }
    }
}

/*
 * Plays the show-item timeline when begun and signals the end four seconds after that timeline's
 * behaviour stops.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using System;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Grading;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    public class ItemsBoard : GradingBoard {

        void Start()
        {
            // Wired once in Start, so every stop of the timeline yields one end signal after its
            // own four-second timer, and AddTo ends the subscription with this object.
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.Grading.ShowItem)
                .OnBehaviourStopAsObservable()
                .SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds(4)))
                .Subscribe(_ =>
                {
                    OnEndSubject.OnNext(Unit.Default);
                })
                .AddTo(this);
        }

        public override void Begin()
        {
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.Grading.ShowItem)
                .Play();
        }
    }
}

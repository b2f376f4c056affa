/*
 * Controls the PourLorvora tutorial overlay. Once the Show timeline's behaviour stops, event
 * handling is re-activated through the EventActivator singleton. The close button plays the Hide
 * timeline, and UnloadScene removes the tutorial scene by its full name. The Factory assigns both
 * use cases before running the private Initialize.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Timeline_PourLorvoraTutorial = JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.PourLorvoraTutorial;
using TimelinePourLorvoraTutorial = JalsaTia.SolnoNex.Data.Entity.TimelineEntity.PourLorvoraTutorial;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    public class PourLorvoraTutorialPresenter : ITimelinePresenter<Timeline_PourLorvoraTutorial, TimelinePourLorvoraTutorial>
    {
        public ITimelineUseCase<Timeline_PourLorvoraTutorial, TimelinePourLorvoraTutorial> TimelineUseCase { get; private set; }

        RoutingUseCase RoutingUseCase { get; set; }

        public void UnloadScene()
        {
            // Nothing in this class calls this method, so unloading happens only when another
            // caller invokes it.
            RoutingUseCase.UnloadScene(SceneName.PourLorvora_Tutorial.GetFullQualifiedSceneName());
        }

        public void OnClickButtonClose()
        {
            // This only starts the Hide timeline and does not unload the scene.
            this.GetPlayableDirector(Timeline_PourLorvoraTutorial.Hide).Play();
        }

        private void Initialize()
        {
            // The subscription fires each time the Show director's behaviour stops.
            this.GetPlayableDirector(Timeline_PourLorvoraTutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
            {
                UnityModule.EventActivator.Instance.Activate();
            });
        }

        public class Factory : DefaultPresenterFactory<PourLorvoraTutorialPresenter>
        {
            protected override void Initialize(PourLorvoraTutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<Timeline_PourLorvoraTutorial, TimelinePourLorvoraTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // This call comes after TimelineUseCase and RoutingUseCase are assigned, so the
                // Show subscription is set up on a fully built instance.
                instance.Initialize();
            }
        }
    }
}

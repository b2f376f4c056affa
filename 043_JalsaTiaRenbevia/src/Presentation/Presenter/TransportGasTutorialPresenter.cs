/*
 * Drives the tutorial overlay that TransportGasPresenter loads additively over the game scene.
 * When the Show timeline's director stops, OnWatchedTutorialAsObservable fires. The close button
 * plays the Hide timeline, and UnloadScene removes the tutorial scene, which lets the game
 * presenter allow pausing again.
 */
namespace JalsaTia.Renbevia.Presentation.Presenter
{
    using System;
    using Application.Enumerates;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Routing.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using CAFU.Timeline.Domain.UseCase;
    using Domain.UseCase;
    using UniRx;
    using UniRx.Triggers;
    using static Data.Entity.TimelineEntity;

    public class TransportGasTutorialPresenter :
        ITimelinePresenter<TimelineName.TransportGasTutorial, TransportGasTutorial>,
        IAnalyticsPresenter,
        ICloseTutorialButtonPresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasTutorialPresenter>
        {
            protected override void Initialize(TransportGasTutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransportGasTutorial, TransportGasTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // The watched-tutorial use case is specialised by the transport-gas type argument,
                // so the watched state it tracks belongs to this stage.
                instance.WatchedTutorialUseCase = new WatchedTutorialUseCase<WatchTransportGasTutorialUseCase>.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TransportGasTutorial, TransportGasTutorial> TimelineUseCase { get; private set; }

        RoutingUseCase RoutingUseCase { get; set; }
        public IWatchedTutorialUseCase WatchedTutorialUseCase { get; private set; }

        public string AnalyticsSceneName => "transport_gas_tutorial";


        public void UnloadScene()
        {
            // Uses the same full scene name that TransportGasPresenter loads and watches, so its
            // unload stream fires when this runs.
            RoutingUseCase.UnloadScene(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName());
        }

        public IObservable<Unit> OnWatchedTutorialAsObservable()
        {
            // Fires when the Show director's behaviour stops, meaning the intro timeline has
            // finished playing; the director payload is discarded.
            return this.GetPlayableDirector(TimelineName.TransportGasTutorial.Show)
                       .OnBehaviourStopAsObservable()
                       .AsUnitObservable();
        }

        public void OnTapButtonCloseTutorial()
        {
            // This only starts the Hide timeline; it does not unload the scene, which UnloadScene
            // does separately.
            this.GetPlayableDirector(TimelineName.TransportGasTutorial.Hide)
                .Play();
        }
    }
}

/*
 * Presents the truck-start scene with a timeline and an analytics name. It has a single transition
 * that leads into the TransportGas game scene, whose presenter runs the minigame.
 */
namespace JalsaTia.Renbevia.Presentation.Presenter
{
    using Common.Transition.Domain.UseCase;
    using static Data.Entity.TimelineEntity;
    using Application.Enumerates;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Timeline.Presentation.Presenter;
    using CAFU.Timeline.Domain.UseCase;

    public class TransportGasTruckStartPresenter :
        ITimelinePresenter<TimelineName.TransportGasTruckStart, TransportGasTruckStart>,
        IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasTruckStartPresenter>
        {
            protected override void Initialize(TransportGasTruckStartPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransportGasTruckStart, TransportGasTruckStart>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TransportGasTruckStart, TransportGasTruckStart> TimelineUseCase { get; private set; }

        ITransitionUseCase TransitionUseCase { get; set; }

        public string AnalyticsSceneName => "transport_gas_truck_start";

        public void TransitionToNextScene()
        {
            // Moves to the main game scene, where TransportGasPresenter's factory builds its use
            // cases and deactivates events until GameStart.
            TransitionUseCase.Transition(SceneName.TransportGas.GetFullQualifiedSceneName());
        }
    }
}

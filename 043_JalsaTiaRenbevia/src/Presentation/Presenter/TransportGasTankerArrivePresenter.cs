/*
 * Presents the tanker-arrival scene, with music, a timeline and an analytics name. When it is
 * done, TransitionToNextScene hands off to the truck-start scene, which in turn leads into the
 * TransportGas game scene. Each use case is created by the factory before any member is used.
 */
namespace JalsaTia.Renbevia.Presentation.Presenter 
{
    using Common.Transition.Domain.UseCase;
    using Application.Enumerates;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Music.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using CAFU.Timeline.Domain.UseCase;
    using static Data.Entity.TimelineEntity;
    
    public class TransportGasTankerArrivePresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.TransportGasTankerArriver, TransportGasTankerArrive>,
        IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasTankerArrivePresenter>
        {
            protected override void Initialize(TransportGasTankerArrivePresenter instance) 
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransportGasTankerArriver, TransportGasTankerArrive>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.TransportGasTankerArriver, TransportGasTankerArrive> TimelineUseCase { get; private set; }
        ITransitionUseCase TransitionUseCase { get; set; }

        public string AnalyticsSceneName => "transport_gas_tanker_arrive";

        public void TransitionToNextScene() {
            // This fixes the scene order: tanker arrive, then truck start, then the game.
            TransitionUseCase.Transition(SceneName.TransportGas_TruckStart.GetFullQualifiedSceneName());
        }
    }
}

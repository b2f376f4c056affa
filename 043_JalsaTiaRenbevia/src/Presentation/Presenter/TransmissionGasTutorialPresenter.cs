/*
 * Presents the tutorial of the gas transmission stage. The factory gives it a timeline use case
 * and a routing use case. Its one action unloads the TransmissionGas_Tutorial scene by its fully
 * qualified name.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class TransmissionGasTutorialPresenter : IAnalyticsPresenter, ITimelinePresenter<TimelineName.TransmissionGasTutorial, TransmissionGasTutorial>
    {
        public class Factory : DefaultPresenterFactory<TransmissionGasTutorialPresenter>
        {
            protected override void Initialize(TransmissionGasTutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransmissionGasTutorial, TransmissionGasTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TransmissionGasTutorial, TransmissionGasTutorial> TimelineUseCase { get; private set; }

        private RoutingUseCase RoutingUseCase { get; set; }

        public string AnalyticsSceneName => "transmission_gas_tutorial";

        /// <summary>
        /// Uses the routing use case rather than a scene transition, so the tutorial scene is
        /// unloaded by name instead of being replaced by another scene.
        /// </summary>
        public void UnloadScene()
        {
            this.RoutingUseCase.UnloadScene(SceneName.TransmissionGas_Tutorial.GetFullQualifiedSceneName());
        }
    }
}

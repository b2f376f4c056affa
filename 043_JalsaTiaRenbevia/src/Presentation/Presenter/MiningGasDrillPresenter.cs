/*
 * Presenter for the gas drilling scene. It exposes its timeline use case and moves on to the
 * MiningGas_Pump scene when TranstionToNextScene is called.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Extra;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class MiningGasDrillPresenter
        : IAnalyticsPresenter
        , ITimelinePresenter<TimelineName.MiningGasDrill, Data.Entity.TimelineEntity.MiningGasDrill>
    {
        public ITimelineUseCase<TimelineName.MiningGasDrill, Data.Entity.TimelineEntity.MiningGasDrill> TimelineUseCase { get; private set; }

        private ITransitionUseCase TransitionUseCase { get; set; }
        /// <summary>
        /// Fixed key that names this scene for IAnalyticsPresenter.
        /// </summary>
        public string AnalyticsSceneName
        {
            get { return "mining_gas_drill"; }
        }

        public void TranstionToNextScene()
        {
            TransitionUseCase.Transition(SceneName.MiningGas_Pump.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// The Factory assigns the timeline use case and then the transition use case after the
        /// default initialization. Calling TranstionToNextScene on an instance not built through
        /// the Factory would meet a null TransitionUseCase.
        /// </summary>
        public class Factory : DefaultPresenterFactory<MiningGasDrillPresenter>
        {
            protected override void Initialize(MiningGasDrillPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MiningGasDrill, Data.Entity.TimelineEntity.MiningGasDrill>.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
            }
        }
    }
}

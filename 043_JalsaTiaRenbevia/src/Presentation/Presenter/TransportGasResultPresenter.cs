/*
 * Presents the result scene that follows the gas transport game. The factory wires the timeline,
 * transition and evaluation use cases. GetStar reports the star recorded for the TransportGas
 * stage, and TransitionToNextScene moves on to the evaluation scene.
 */
namespace JalsaTia.Renbevia.Presentation.Presenter
{
    using Common.FirebaseAnalytics.Utility;
    using Common.Transition.Domain.UseCase;
    using Domain.UseCase;
    using JalsaTia.Renbevia.Utility;
    using Application.Enumerates;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using static Data.Entity.TimelineEntity;


    public class TransportGasResultPresenter :
        ITimelinePresenter<TimelineName.TransportGasResult, TransportGasResult>,
        IAnalyticsPresenter,
        IEvaluationPresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasResultPresenter>
        {
            protected override void Initialize(TransportGasResultPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransportGasResult, TransportGasResult>.Factory().Create();

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TransportGasResult, TransportGasResult> TimelineUseCase { get; private set; }

        ITransitionUseCase TransitionUseCase { get; set; }

        public IEvaluationUseCase EvaluationUseCase { get; private set; }

        public string AnalyticsSceneName => "transport_gas_result";

        public void TransitionToNextScene()
        {
            TransitionUseCase.Transition(SceneName.Evaluation.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// The key is SceneName.TransportGas rather than the result scene, because
        /// TransportGasPresenter's SetStar calls store the star under the game stage's name.
        /// </summary>
        public StarType GetStar() { return this.GetStar(SceneName.TransportGas); }
    }
}

/*
 * Runs the result screen that follows the gas transmission stage. The factory wires in transition,
 * timeline and evaluation use cases. The presenter then sends the player either back to the title
 * scene or on to the tanker-arrival scene of the gas transport stage, and reports the star earned
 * in the transmission stage.
 */
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class TransmissionGasResultPresenter : ITimelinePresenter<TimelineName.TransmissionGasResult, TransmissionGasResult>, IEvaluationPresenter, IAnalyticsPresenter, IButtonBackPresenter
    {
        /// <summary>
        /// Starts true, so the back button is usable unless a caller turns it off through the
        /// public setter.
        /// </summary>
        public bool ButtonBackEnabled { get; set; } = true;

        public class Factory : DefaultPresenterFactory<TransmissionGasResultPresenter>
        {
            protected override void Initialize(TransmissionGasResultPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransmissionGasResult, TransmissionGasResult>.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
            }
        }

        private ITransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<TimelineName.TransmissionGasResult, TransmissionGasResult> TimelineUseCase { get; set; }
        public IEvaluationUseCase EvaluationUseCase { get; private set; }

        public string AnalyticsSceneName => "transmission_gas_result";

        public void OnTapButtonBack()
        {
            this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Goes straight from the transmission result to the tanker arrival of the gas transport
        /// stage, not back through a menu.
        /// </summary>
        public void TransitionToNextScene()
        {
            this.TransitionUseCase.Transition(SceneName.TransportGas_TankerArrive.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Looks up the star saved for the TransmissionGas stage scene, not for this result scene,
        /// through the GetStar helper that takes a scene name.
        /// </summary>
        public StarType GetStar()
            => this.GetStar(SceneName.TransmissionGas);
    }
}

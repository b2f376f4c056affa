/*
 * Presents the result screen of the gas transport challenge. The factory sets six use cases. The
 * presenter reports the challenge's star and lets the player replay or finish. Moving on branches
 * on the score: a new record is saved and the highest-score scene follows, otherwise the finish
 * advertise scene is loaded.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class TransportGasChallengeResultPresenter :
        ITimelinePresenter<TimelineName.TransportGasChallengeResult, TransportGasChallengeResult>,
        IScorePresenter,
        IFinishAdvertiseLoadablePresenter,
        IAnalyticsPresenter,
        IParentalGateControllablePresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasChallengeResultPresenter>
        {
            protected override void Initialize(TransportGasChallengeResultPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransportGasChallengeResult, TransportGasChallengeResult>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TransportGasChallengeResult, TransportGasChallengeResult> TimelineUseCase { get; private set; }
        private ITransitionUseCase TransitionUseCase { get; set; }

        private IEvaluationUseCase EvaluationUseCase { get; set; }
        public IScoreUseCase ScoreUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        public string AnalyticsSceneName => "transport_gas_challenge_result";

        public void TransitionToNextScene()
        {
            // The record is saved before the transition starts, so it is stored even though this
            // scene is being left.
            if (this.IsNewRecord())
            {
                this.SaveNewRecord();
                this.TransitionUseCase.Transition(SceneName.ChallengeHighestScore.GetFullQualifiedSceneName());
            }
            else
            {
                // With no new record, the highest-score scene is skipped and the finish advertise
                // scene is loaded instead.
                this.LoadFinishAdvertiseScene();
            }
        }

        /// <summary>
        /// Asks for the star of the TransportGas_Challenge scene, the same key under which the
        /// challenge presenter sets its star.
        /// </summary>
        public StarType GetStart()
            => this.EvaluationUseCase.GetStar(SceneName.TransportGas_Challenge);

        /// <summary>
        /// Replay goes through the menu scene rather than straight back into the challenge.
        /// </summary>
        public void OnButtonReplayClick()
            => this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        /// <summary>
        /// Finish leaves the result for the title scene.
        /// </summary>
        public void OnButtonFinishClick()
            => this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
    }
}

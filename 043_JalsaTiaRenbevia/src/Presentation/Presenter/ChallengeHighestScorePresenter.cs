/*
 * Presenter for the challenge highest-score scene. It holds the score, timeline, music, routing,
 * finish-advertise and evaluation use cases that its interfaces expose, and it turns the replay
 * and finish buttons into scene transitions. The nested Factory fills every use case property
 * after the default initialization. The scene-change methods depend on the private
 * TransitionUseCase, so an instance built without the Factory has null use cases.
 */
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    /// <summary>
    /// The public use case properties are what the extension classes read, for example ScoreUseCase
    /// for ScorePresenterExtension and EvaluationUseCase for EvaluationPresenterExtension.
    /// </summary>
    public class ChallengeHighestScorePresenter
        : IScorePresenter
        , ITimelinePresenter<TimelineName.ChallengeHighestScore, ChallengeHighestScore>
        , IMusicPresenter<MusicName>
        , IFinishAdvertiseLoadablePresenter
        , IParentalGateControllablePresenter
        , IAnalyticsPresenter
        , IEvaluationPresenter
    {
        /// <summary>
        /// Kept private; it is reached only through the two button handlers below.
        /// </summary>
        private ITransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<TimelineName.ChallengeHighestScore, ChallengeHighestScore> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IScoreUseCase ScoreUseCase { get; private set; }
        public IEvaluationUseCase EvaluationUseCase { get; private set; }

        /// <summary>
        /// Fixed key that names this scene for IAnalyticsPresenter.
        /// </summary>
        public string AnalyticsSceneName
        {
            get
            {
                return "challenge_highest_score";
            }
        }

        /// <summary>
        /// Replay sends the player to the Menu scene, not straight back into the challenge. The
        /// target name comes from GetFullQualifiedSceneName.
        /// </summary>
        public void OnButtonReplayClick()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Finish leaves for the Title scene.
        /// </summary>
        public void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<ChallengeHighestScorePresenter>
        {
            /// <summary>
            /// Runs the default initialization first, then gives each use case a new instance from
            /// its own Factory. Because the setters are private, this is the only place in the
            /// class where they are assigned.
            /// </summary>
            protected override void Initialize(ChallengeHighestScorePresenter instance)
            {
                base.Initialize(instance);

                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ChallengeHighestScore, ChallengeHighestScore>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
            }
        }
    }
}

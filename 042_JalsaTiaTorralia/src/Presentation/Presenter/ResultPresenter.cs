/*
 * Runs the result scene after a game. StartScene starts background music, asks the score use case
 * which result timeline fits the score, logs it and plays it, and the first stop of that timeline
 * makes the presenter choose the next scene. If the score earns a reward stamp and this stage,
 * level and difficulty still hold fewer stamps than the area maximum, the stamp total is raised
 * and the reward scene is loaded on top. Otherwise the game moves to the finish scene.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine.SceneManagement;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    public class ResultPresenter : IFirebaseAnalyticsPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Result, Data.Entity.TimelineEntity.Result>
    {
        public string AnalyticsSceneName { get; } = "result";

        private IGameUseCase GameUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        private IRoutingUseCase RoutingUseCase { get; set; }
        private IScoreUseCase ScoreUseCase { get; set; }
        private IStageUseCase StageUseCase { get; set; }
        private IStampUseCase StampUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Result, Data.Entity.TimelineEntity.Result> TimelineUseCase { get; private set; }
        private ITransitionUseCase TransitionUseCase { get; set; }

        private int CurrentStage => StageUseCase.CurrentStage;
        private int DifficultyLevel => GameUseCase.DifficultyLevel;
        private GameLevel GameLevel => GameUseCase.GameLevel;

        private void Initialize()
        {
            // N/A
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.bgm_1);

            PlayResultTimeline();
        }

        private void PlayResultTimeline()
        {
            var timelineName = ScoreUseCase.GetTimelineNameForScore();
            // The timeline name's underlying numeric value is sent as the score parameter, so the
            // event records which result timeline was chosen.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, (long)timelineName);
            var playableDirector = this.GetPlayableDirector(timelineName);

            // Subscribed before Play so that the stop caused by this play reaches
            // MigrateToNextScene, and Take(1) keeps it to a single scene change.
            playableDirector
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    MigrateToNextScene();
                });

            playableDirector.Play();
        }

        private void MigrateToNextScene()
        {
            // The && short-circuits, so GetStampCount is queried only when the score qualifies.
            // For example, with an area maximum of 3, a count of 3 sends the player to Finish even
            // with a qualifying score, while a count of 2 grants a stamp.
            if (ScoreUseCase.ShowRewardStampScene() && StampUseCase.GetStampCount(CurrentStage, GameLevel, DifficultyLevel) < Constants.AREA_STAMP_COUNT)
            {
                // The total is raised before the reward scene loads; GameTutorialPresenter
                // compares this same total against the current stage to decide whether its close
                // button is shown at the beginning.
                StampUseCase.TotalStampCount += 1;

                // Loaded additively, so the result scene stays loaded beneath it, and this branch
                // never transitions to Finish.
                RoutingUseCase.LoadScene(SceneName.Result_RewardStamp, LoadSceneMode.Additive);
            }
            else
            {
                TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
            }
        }

        public int GetScore() => ScoreUseCase.GetCorrectAnswerCount();

        public class Factory : DefaultPresenterFactory<ResultPresenter>
        {
            protected override void Initialize(ResultPresenter instance)
            {
                base.Initialize(instance);

                instance.GameUseCase = new GameUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.StageUseCase = new StageUseCase.Factory().Create();
                instance.StampUseCase = new StampUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Result, Data.Entity.TimelineEntity.Result>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}

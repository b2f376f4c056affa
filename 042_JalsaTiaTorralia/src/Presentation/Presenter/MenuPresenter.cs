/*
 * Presents the game menu for the current stage. StartScene starts background music and enables the
 * back button after the first stop of the Menu show timeline, while the game buttons are enabled
 * separately once the back curtain reports that it has opened. Choosing a game logs a tap, writes
 * the chosen level and difficulty into the game use case and transitions to the Game scene. Unlock
 * checks ask the stamp use case about the current stage. The back and stamp buttons transition to
 * stage selection and to the stamp scene.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    public class MenuPresenter : IBackButtonPresenter, IButtonGamesPresenter, ICurtainBackAnimationPresenter, IMusicPresenter<MusicName>, IStageCurtainPresenter, ITimelinePresenter<TimelineName.Menu, Data.Entity.TimelineEntity.Menu>, IFirebaseAnalyticsPresenter
    {
        public string AnalyticsSceneName { get; } = "menu";

        public bool ButtonBackEnabled { get; set; }
        public bool ButtonGameEnabled { get; set; }
        public IButtonGameUseCase ButtonGameUseCase { get; private set; }
        private IGameUseCase GameUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IStageUseCase StageUseCase { get; private set; }
        private IStampUseCase StampUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Menu, Data.Entity.TimelineEntity.Menu> TimelineUseCase { get; private set; }
        private ITransitionUseCase TransitionUseCase { get; set; }
        private int CurrentStage => StageUseCase.CurrentStage;

        private void Initialize()
        {
            // N/A
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.bgm_1);

            StartObservingShowTimelineFinished();
        }

        private void StartObservingShowTimelineFinished()
        {
            // Take(1) means only the first stop enables the back button, and the flag is never
            // cleared here.
            this.GetPlayableDirector(TimelineName.Menu.Show)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    ButtonBackEnabled = true;
                });
        }

        public void StartGame(GameLevel gameLevel, int difficultyLevel)
        {
            // Flattens level and difficulty into one label: with a per-area game count of 3, level
            // 2 and difficulty 1 give "7". The labels stay distinct only while difficultyLevel is
            // below that count.
            var eventParameter = (Constants.AREA_GAME_COUNT * (int)gameLevel + difficultyLevel).ToString();
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "game", eventParameter);

            // Both values are stored before the transition so the next scene can read them;
            // ResultPresenter reads GameLevel and DifficultyLevel from its game use case when it
            // decides on a reward stamp.
            GameUseCase.GameLevel = gameLevel;
            GameUseCase.DifficultyLevel = difficultyLevel;

            TransitionUseCase.Transition(SceneName.Game.GetFullQualifiedSceneName());
        }

        public bool IsGameUnlocked(GameLevel gameLevel, int difficultyLevel)
        {
            // Always checks against the stage currently held by the stage use case, so the answer
            // changes if that stage changes.
            return StampUseCase.IsUnlocked(CurrentStage, gameLevel, difficultyLevel);
        }

        public Sprite GetButtonStampSprite() => StageUseCase.GetButtonStampSprite();

        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.SelectStage.GetFullQualifiedSceneName());
        }

        public void OnTapButtonStamp()
        {
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "stamp");

            TransitionUseCase.Transition(SceneName.Stamp.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Game buttons are gated on the back curtain opening, independently of the back button,
        /// which waits for the show timeline.
        /// </summary>
        public void OnCurtainBackOpened() => ButtonGameEnabled = true;

        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                base.Initialize(instance);

                instance.ButtonGameUseCase = new ButtonGameUseCase.Factory().Create();
                instance.GameUseCase = new GameUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.StageUseCase = new StageUseCase.Factory().Create();
                instance.StampUseCase = new StampUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Menu, Data.Entity.TimelineEntity.Menu>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}

/*
 * Drives the unlock menu screen, where the view asks which game levels and difficulties are open.
 * The nested Factory creates every use case and assigns it before anything else runs, and then
 * calls the empty Initialize last. StartScene starts the background music. IsUnlocked and
 * IsLastUnlocked read the current stage from the stage use case and pass it, with the queried
 * level and difficulty, to the stamp use case. OnUnlockAnimationFinished moves on to the finish
 * scene, so the view must call it once its unlock animation ends.
 */
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Torralia.Data.Entity;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    public class UnlockMenuPresenter : IButtonGamesPresenter, IMusicPresenter<MusicName>, IStageCurtainPresenter, ITimelinePresenter<TimelineName.UnlockMenu, TimelineEntity.UnlockMenu>, IPresenter
    {
        // --------------------- //
        // プロパティ先         //
        // --------------------- //

        /// <summary>
        /// 解析用の画面名を取得する.
        /// </summary>
        public string AnalyticsSceneName => "unlock_menu";

        /// <summary>
        /// ボタンゲーム用のユースケースを取得する.
        /// </summary>
        public IButtonGameUseCase ButtonGameUseCase { get; private set; }

        /// <summary>
        /// 音楽用のユースケースを取得する.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Public with a private setter, unlike the stamp and transition use cases, which stay
        /// private to this class.
        /// </summary>
        public IStageUseCase StageUseCase { get; private set; }

        /// <summary>
        /// スタンプ用のユースケースを取得する.
        /// </summary>
        private IStampUseCase StampUseCase { get; set; }

        /// <summary>
        /// タイムライン用のユースケースを取得する.
        /// </summary>
        public ITimelineUseCase<TimelineName.UnlockMenu, TimelineEntity.UnlockMenu> TimelineUseCase { get; private set; }

        /// <summary>
        /// Fully qualified so the common transition use case is the one bound here. It is assigned
        /// only by the factory.
        /// </summary>
        private JalsaTia.Common.Transition.Domain.UseCase.ITransitionUseCase TransitionUseCase
        {
            get;
            set;
        }

        /// <summary>
        /// Read fresh on each access, so every unlock query uses the stage held by the stage use
        /// case at the moment of the call.
        /// </summary>
        private int CurrentStage => StageUseCase.CurrentStage;
        /// <summary>
        /// Runs last in Factory.Initialize, after all use cases are assigned.
        /// </summary>
        private void Initialize()
        {
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.bgm_1, true, true);
        }

        public bool IsUnlocked(GameLevel gameLevel, int difficultyLevel)
        {
            // Passes the current stage first, then the level and difficulty as received; the stamp
            // use case decides the answer.
            return StampUseCase.IsUnlocked(CurrentStage, gameLevel, difficultyLevel);
        }

        public bool IsLastUnlocked(GameLevel gameLevel, int difficultyLevel)
        {
            // Same arguments as IsUnlocked but asks the stamp use case whether this entry is the
            // last one unlocked.
            return StampUseCase.IsLastUnlocked(CurrentStage, gameLevel, difficultyLevel);
        }

        public void OnUnlockAnimationFinished()
        {
            // The scene name is resolved to its fully qualified form before it is handed to the
            // transition use case.
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Builds the presenter. It fills every dependency before any scene method can reach one.
        /// </summary>
        public class Factory : DefaultPresenterFactory<UnlockMenuPresenter>
        {
            protected override void Initialize(UnlockMenuPresenter instance)
            {
                // The base factory setup runs first; the use cases below are then assigned on top
                // of it.
                base.Initialize(instance);

                instance.ButtonGameUseCase = new ButtonGameUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.StageUseCase = new StageUseCase.Factory().Create();
                instance.StampUseCase = new StampUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.UnlockMenu, TimelineEntity.UnlockMenu>.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();

                // Must stay after the assignments above so that Initialize can rely on every use
                // case being set.
                instance.Initialize();
            }
        }
    }
}

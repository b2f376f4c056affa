/*
 * Drives the stage unlock screen. It answers whether a stage is open by comparing that stage
 * against the player's total stamp count. The nested Factory assigns the music, stage, stamp,
 * timeline and transition use cases and then calls the empty Initialize. StartScene plays the
 * background music. The two unlock queries read TotalStampCount from the stamp use case and pass
 * it, with the stage, to the stage use case. When the view's unlock animation ends it calls
 * OnUnlockAnimationFinished, which switches to the finish scene.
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
    public class UnlockStagePresenter : IFirebaseAnalyticsPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.UnlockStage, TimelineEntity.UnlockStage>, IPresenter
    {
        // --------------------- //
        // プロパティ先         //
        // --------------------- //

        /// <summary>
        /// 解析用の画面名を取得する.
        /// </summary>
        public string AnalyticsSceneName => "unlock_stage";

        /// <summary>
        /// 音楽用のユースケースを取得する.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Private here, while the menu presenter exposes its stage use case publicly.
        /// </summary>
        private IStageUseCase StageUseCase { get; set; }

        /// <summary>
        /// スタンプ用のユースケースを取得する.
        /// </summary>
        private IStampUseCase StampUseCase { get; set; }

        /// <summary>
        /// タイムライン用のユースケースを取得する.
        /// </summary>
        public ITimelineUseCase<TimelineName.UnlockStage, TimelineEntity.UnlockStage> TimelineUseCase { get; private set; }

        private JalsaTia.Common.Transition.Domain.UseCase.ITransitionUseCase TransitionUseCase
        {
            get;
            set;
        }

        /// <summary>
        /// Called by the factory only after all use cases are assigned.
        /// </summary>
        private void Initialize()
        {
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.bgm_1, true, true);
        }

        public bool IsUnlocked(int stage)
        {
            // The stamp total is read on every call, so a change in stamps is reflected on the
            // next query.
            return StageUseCase.IsStageUnlocked(stage, StampUseCase.TotalStampCount);
        }

        public bool IsLastUnlocked(int stage)
        {
            // Same inputs as IsUnlocked; the stage use case decides whether this stage is the last
            // one unlocked.
            return StageUseCase.IsStageLastUnlocked(stage, StampUseCase.TotalStampCount);
        }

        public void OnUnlockAnimationFinished()
        {
            // Leaves for the finish scene through the shared transition use case.
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Creates the presenter and wires its use cases before anything else can use it.
        /// </summary>
        public class Factory : DefaultPresenterFactory<UnlockStagePresenter>
        {
            protected override void Initialize(UnlockStagePresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.StageUseCase = new StageUseCase.Factory().Create();
                instance.StampUseCase = new StampUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.UnlockStage, TimelineEntity.UnlockStage>.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();

                // Stays after the assignments so that Initialize runs against a fully wired
                // presenter.
                instance.Initialize();
            }
        }
    }
}

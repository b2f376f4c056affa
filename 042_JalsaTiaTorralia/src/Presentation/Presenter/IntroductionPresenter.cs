/*
 * Runs the introduction scene: StartScene starts background music and plays the show timeline, and
 * the play button becomes enabled only after that timeline's first stop. Both the play and the
 * skip buttons log a tap event under the scene's analytics name and then leave through the same
 * path. That path calls the introduction use case's Play and transitions to the stage selection
 * scene. The factory injects the four use cases before calling the empty Initialize.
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
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    public class IntroductionPresenter : IFirebaseAnalyticsPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Introduction, Data.Entity.TimelineEntity.Introduction>
    {
        public string AnalyticsSceneName { get; } = "introduction";

        private IIntroductionUseCase IntroductionUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Introduction, Data.Entity.TimelineEntity.Introduction> TimelineUseCase { get; private set; }
        private ITransitionUseCase TransitionUseCase { get; set; }

        public bool ButtonPlayEnabled { get; private set; }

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
            var timelineName = TimelineName.Introduction.Show;

            var playableDirector = this.GetPlayableDirector(timelineName);

            playableDirector
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    // Take(1) limits this to the first stop, and nothing in the presenter sets the
                    // flag back to false.
                    ButtonPlayEnabled = true;
                });

            // Play is called after subscribing, so the stop it leads to is not missed.
            playableDirector.Play();
        }

        public void OnTapButtonPlay()
        {
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "play");
            MigrateToMenuScene();
        }

        public void OnTapButtonSkip()
        {
            // Skip differs from play only in the logged label, so analytics can tell the two exits
            // apart.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "skip");
            MigrateToMenuScene();
        }

        private void MigrateToMenuScene()
        {
            // IntroductionUseCase.Play runs before the transition on both the play path and the
            // skip path.
            IntroductionUseCase.Play();

            TransitionUseCase.Transition(SceneName.SelectStage.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Reads HasBeenPlayed from the introduction use case directly, and the presenter keeps no
        /// copy of its own.
        /// </summary>
        public bool HasBeenTimelinePlayed() => IntroductionUseCase.HasBeenPlayed;

        public class Factory : DefaultPresenterFactory<IntroductionPresenter>
        {
            protected override void Initialize(IntroductionPresenter instance)
            {
                base.Initialize(instance);

                instance.IntroductionUseCase = new IntroductionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Introduction, Data.Entity.TimelineEntity.Introduction>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}

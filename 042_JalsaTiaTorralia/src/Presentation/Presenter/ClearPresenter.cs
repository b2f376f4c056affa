/*
 * Drives the clear scene. StartScene starts the background music and watches the Clear timeline,
 * then moves to the finish scene once that timeline stops. The factory creates the music, timeline
 * and transition use cases before Initialize. The public music and timeline use cases back the
 * presenter interfaces through which PlayMusic and GetPlayableDirector are called.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.Presenter {
    public class ClearPresenter : IFirebaseAnalyticsPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Clear, TimelineEntity.Clear> {

        public string AnalyticsSceneName { get; } = "clear";

        public class Factory : DefaultPresenterFactory<ClearPresenter> {
            protected override void Initialize(ClearPresenter instance) {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Clear, TimelineEntity.Clear>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.Initialize();
            }
        }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Clear, TimelineEntity.Clear> TimelineUseCase { get; private set; }

        private ITransitionUseCase TransitionUseCase { get; set; }

        //初期化
        private void Initialize() {
        }

        //シーン開始
        public void StartScene() {
            // Each StartScene call adds another subscription to the timeline's stop event.
            this.PlayMusic(MusicName.bgm_1, true, true);
            StartObservingClearTimelineFinished();
        }

        //Clearタイムライン終了イベントを監視開始
        private void StartObservingClearTimelineFinished() {
            this.GetPlayableDirector(TimelineName.Clear.Clear)
                .OnBehaviourStopAsObservable()
                .Take(1) //一度しか終了しない
                .Subscribe(_ => {
                    TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName()); //リザルトへのトランジション
                });
        }
    }
}

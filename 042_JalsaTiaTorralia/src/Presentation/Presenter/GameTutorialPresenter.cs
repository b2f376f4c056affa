/*
 * Drives the game tutorial overlay scene. The factory injects the routing, stage, stamp and
 * timeline use cases and only then runs Initialize, which decides whether the close button may
 * appear at once and creates the completion subject. StartScene waits for whichever of the two
 * show timelines stops first and relays that single event through
 * ShowTimelineFinishedAsObservable. Tapping close plays the hide timeline and unloads the tutorial
 * scene when it stops.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using System;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    public class GameTutorialPresenter : ITimelinePresenter<TimelineName.GameTutorial, Data.Entity.TimelineEntity.GameTutorial>, IFirebaseAnalyticsPresenter
    {
        public string AnalyticsSceneName { get; } = "game_tutorial";

        private IRoutingUseCase RoutingUseCase { get; set; }
        private ISubject<Unit> ShowTimelineFinishedSubject { get; set; }

        private IStageUseCase StageUseCase { get; set; }
        private IStampUseCase StampUseCase { get; set; }
        public ITimelineUseCase<TimelineName.GameTutorial, Data.Entity.TimelineEntity.GameTutorial> TimelineUseCase { get; private set; }

        public bool CanShowCloseButtonAtBeginning { get; private set; }
        private int CurrentStage => StageUseCase.CurrentStage;

        private void Initialize()
        {
            // True only when the stamp total is strictly greater than the current stage times the
            // per-stage stamp count; for example, with stage 2 and a per-stage count of 10, 21
            // stamps give true and 20 give false.
            CanShowCloseButtonAtBeginning = StampUseCase.TotalStampCount > CurrentStage * Constants.STAGE_STAMP_COUNT;
            // The subject is created here rather than at its declaration, so
            // ShowTimelineFinishedAsObservable can only be used after the factory has run
            // Initialize.
            ShowTimelineFinishedSubject = new Subject<Unit>();
        }

        public void StartScene()
        {
            Singleton<EventActivator>.Instance.Activate();

            StartObservingShowTimelineFinished();
        }

        private void StartObservingShowTimelineFinished()
        {
            // Merge plus Take(1) means that whichever of Show1 or Show2 stops first raises the
            // event once, and a later stop of the other is ignored.
            Observable
                .Merge(
                    this.GetPlayableDirector(TimelineName.GameTutorial.Show1).OnBehaviourStopAsObservable(),
                    this.GetPlayableDirector(TimelineName.GameTutorial.Show2).OnBehaviourStopAsObservable()
                )
                .Take(1)
                .Subscribe(_ =>
                {
                    InvokeShowTimelineFinished();
                });
        }

        private void InvokeShowTimelineFinished()
        {
            ShowTimelineFinishedSubject.OnNext(Unit.Default);
            // Completing right after the single value makes this a one-shot event, and subscribers
            // that attach afterwards receive only the completion.
            ShowTimelineFinishedSubject.OnCompleted();
        }

        public void OnTapButtonClose()
        {
            // The stop subscription is set up before the Play call below, so the stop that follows
            // this play is observed.
            this.GetPlayableDirector(TimelineName.GameTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    RoutingUseCase.UnloadScene(SceneName.Game_Tutorial);
                });

            this.GetPlayableDirector(TimelineName.GameTutorial.Hide).Play();
        }

        public IObservable<Unit> ShowTimelineFinishedAsObservable() => ShowTimelineFinishedSubject.AsObservable();
        public int GetCurrentStage() => StageUseCase.CurrentStage;
        
        public class Factory : DefaultPresenterFactory<GameTutorialPresenter>
        {
            protected override void Initialize(GameTutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.StageUseCase = new StageUseCase.Factory().Create();
                instance.StampUseCase = new StampUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.GameTutorial, Data.Entity.TimelineEntity.GameTutorial>.Factory().Create();

                instance.Initialize();
            }
        }
    }
}

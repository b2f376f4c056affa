/*
 * Drives the tutorial scene that AttendantPresenter loads additively. StartScene plays the Show
 * timeline, and OnWatchedTutorialAsObservable signals when that timeline stops. Tapping close
 * plays the Hide timeline, and when Hide stops this scene is unloaded. That unload is what
 * AttendantPresenter waits for before it starts its own music and intro.
 */
using System;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Utility;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Presentation.Presenter.View.Attendant;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class AttendantTutorialPresenter : 
        ITimelinePresenter<TimelineName.Attendant_Tutorial, TimelineEntity.Attendant_Tutorial>, 
        ICloseTutorialButtonPresenter,
        IAvatarPartsPresenter,
        IFirebaseAnalyticsPresenter
    {
        private RoutingUseCase RoutingUseCase { get; set; }
        
        public ITimelineUseCase<TimelineName.Attendant_Tutorial, TimelineEntity.Attendant_Tutorial> TimelineUseCase { get; private set; }

        public IWatchedTutorialUseCase WatchedTutorialUseCase { get; private set; }
        
        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }

        public string AnalyticsSceneName => "attendant_tutorial";
        
        /// <summary>
        /// Zero here, unlike the 60 of the main game; this presenter never starts a timer.
        /// </summary>
        public float FinishTime => 0;
        
        public class Factory : DefaultPresenterFactory<AttendantTutorialPresenter>
        {
            /// <summary>
            /// Assigns the four use cases this presenter reads. WatchedTutorialUseCase comes from a
            /// generic factory typed by WatchedAttendantTutorialUseCase.
            /// </summary>
            protected override void Initialize(AttendantTutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Attendant_Tutorial, TimelineEntity.Attendant_Tutorial>.Factory().Create();
                instance.WatchedTutorialUseCase = new WatchedTutorialUseCase<WatchedAttendantTutorialUseCase>.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
            }
        }

        public void StartScene()
        {
            this.GetPlayableDirector(TimelineName.Attendant_Tutorial.Show).Play();
        }

        /// <summary>
        /// Emits a Unit each time the Show director stops, so subscribers learn only that playback
        /// ended, not how.
        /// </summary>
        public IObservable<Unit> OnWatchedTutorialAsObservable()
        {
            return this
                .GetPlayableDirector(TimelineName.Attendant_Tutorial.Show)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        public void OnTapButtonCloseTutorial()
        {
            // The unload is tied to the Hide director stopping, not to the tap itself, so the hide
            // animation finishes before the scene goes away.
            this.GetPlayableDirector(TimelineName.Attendant_Tutorial.Hide).Play();
            
            this
                .GetPlayableDirector(TimelineName.Attendant_Tutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // This unload ends the wait in
                    // AttendantPresenter.OnUnloadTutorialSceneAsObservable, which starts the main
                    // game's music and Show timeline.
                    RoutingUseCase.UnloadScene(SceneName.Attendant_Tutorial.GetFullQualifiedSceneName());
                });
        }
    }
}

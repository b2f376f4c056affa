/*
 * Drives the wrap tutorial scene and reports its end through OnEndTutorialAsObservable. The
 * Factory creates the timeline, routing and key-value use cases, with the key-value store on the
 * tutorial save path, and then calls Initialize. Initialize signals the end once the Show timeline
 * first stops. StartTutorial plays Show. CloseTutorial, which the close button also reaches, marks
 * the tutorial as watched, plays Hide and unloads the tutorial scene when Hide stops.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using System;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    /// <summary>
    /// WrapTutorialSceneに付けられたPresenter
    /// </summary>
    public class WrapTutorialPresenter :
        ITimelinePresenter<TimelineName.WrapTutorial, TimelineEntity.WrapTutorial>,
        IAdditiveTutorialPresenter,
        IPresenter
    {
        public ITimelineUseCase<TimelineName.WrapTutorial, TimelineEntity.WrapTutorial> TimelineUseCase
        {
            get;
            private set;
        }

        public IKeyValueUseCase KeyValueUseCase
        {
            get;
            private set;
        }

        /// <summary>
        /// The Subject keeps no past values, so a subscriber that attaches after Show has stopped
        /// misses the signal.
        /// </summary>
        public IObservable<Unit> OnEndTutorialAsObservable => OnEndTutorialSubject;
        readonly Subject<Unit> OnEndTutorialSubject = new Subject<Unit>();

        IRoutingUseCase RoutingUseCase
        {
            get;
            set;
        }

        void Initialize()
        {
            // Only the first stop of Show is taken, so playing Show again sends no second end
            // signal.
            this.GetPlayableDirector(TimelineName.WrapTutorial.Show).OnBehaviourStopAsObservable().First().Subscribe(_ =>
            {
                OnEndTutorialSubject.OnNext(Unit.Default);
            });
        }

        public void StartTutorial() =>
            this.GetPlayableDirector(TimelineName.WrapTutorial.Show).Play();

        public void CloseTutorial()
        {
            // The subscription is made before Hide is played, and the scene is unloaded only once
            // Hide has stopped.
            this.GetPlayableDirector(TimelineName.WrapTutorial.Hide).OnBehaviourStopAsObservable().First().Subscribe(_ =>
            {
                RoutingUseCase.UnloadScene(SceneName.Wrap_Tutorial);
            });
            // The watched flag is written before Hide plays, so it does not wait for the
            // animation.
            this.SaveTutorialAsWatched(SceneName.Wrap_Tutorial);
            this.GetPlayableDirector(TimelineName.WrapTutorial.Hide).Play();
        }

        public void OnClickCloseButton()
        {
            // The close button takes the same path as CloseTutorial.
            CloseTutorial();
        }

        public class Factory : DefaultPresenterFactory<WrapTutorialPresenter>
        {
            protected override void Initialize(WrapTutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.WrapTutorial, TimelineEntity.WrapTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // Tutorial state is kept at its own save path, apart from other stores.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);

                // Runs last because it needs TimelineUseCase to be set.
                instance.Initialize();
            }
        }
    }
}

/*
 * Drives the jump-circle tutorial, which JumpCirclePresenter loads additively over the game scene.
 * It stores and reads whether the tutorial has been watched, unloads the tutorial scene, and tells
 * the view which gesture each tutorial timeline accepts. Only three timelines accept input:
 * UpReady takes a swipe up, DownReady a swipe down, and SkipReady a tap.
 * GetCurrentPlayableDirector finds the current timeline name and returns that timeline's
 * PlayableDirector. Factory.Initialize creates the four use cases these members depend on.
 */
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary>
    /// Implements the presenter interface, the timeline interface and the timeline-sequence
    /// interface.
    /// </summary>
    public class JumpCircleTutorialPresenter :
    IPresenter,
    ITimelinePresenter<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial>,
    ITimelineSequencePresenter<TimelineName.JumpCircleTutorial>
    {
        private JumpCircleTutorialUseCase JumpCircleTutorialUseCase { set; get; }

        private RoutingUseCase RoutingUseCase { set; get; }

        public ITimelineUseCase<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial> TimelineUseCase { get; private set; }

        /// <summary>
        /// The public getter exposes the sequence use case to outside code, and only the Factory
        /// sets it.
        /// </summary>
        public TimelineSequenceUseCase<TimelineName.JumpCircleTutorial> TimelineSequenceUseCase { get; private set; }

        /// <summary>
        /// Reads from the tutorial use case the flag that WatchTutorial sets.
        /// </summary>
        public bool GetWatchedTutorial()
        {
            return JumpCircleTutorialUseCase.GetWatchedTutorial();
        }

        /// <summary>
        /// Has the tutorial use case record that the tutorial was watched, which GetWatchedTutorial
        /// then reports.
        /// </summary>
        public void WatchTutorial()
        {
            JumpCircleTutorialUseCase.WatchTutorial();
        }

        public void UnLoadScene()
        {
            // Unloads the tutorial scene by the same full name JumpCirclePresenter used to load
            // it, which completes the unload that presenter observes.
            RoutingUseCase.UnloadScene(SceneName.JumpCircle_Tutorial.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// True for UpReady, DownReady or SkipReady and false for every other timeline name. For
        /// example, passing UpReady returns true through CanSwipeUp.
        /// </summary>
        public bool CanGesture(TimelineName.JumpCircleTutorial timelineName)
        {
            return CanSwipeUp(timelineName) || CanSwipeDown(timelineName) || CanTap(timelineName);
        }

        public bool CanSwipeUp(TimelineName.JumpCircleTutorial timelineName)
        {
            return timelineName == TimelineName.JumpCircleTutorial.UpReady;
        }

        public bool CanSwipeDown(TimelineName.JumpCircleTutorial timelineName)
        {
            return timelineName == TimelineName.JumpCircleTutorial.DownReady;
        }

        public bool CanTap(TimelineName.JumpCircleTutorial timelineName)
        {
            return timelineName == TimelineName.JumpCircleTutorial.SkipReady;
        }

        /// <summary>
        /// Calls two methods that this class does not declare: it first gets the current timeline
        /// name, then gets the director for that name.
        /// </summary>
        public PlayableDirector GetCurrentPlayableDirector()
        {
            var currentTimelineName = this.GetCurrentTimelineName();
            return this.GetPlayableDirector(currentTimelineName);
        }

        public class Factory : DefaultPresenterFactory<JumpCircleTutorialPresenter>
        {
            /// <summary>
            /// Runs the base initialization, then creates the tutorial, routing, timeline and
            /// timeline-sequence use cases.
            /// </summary>
            protected override void Initialize(JumpCircleTutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.JumpCircleTutorialUseCase = new JumpCircleTutorialUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.JumpCircleTutorial, TimelineEntity.JumpCircleTutorial>.Factory().Create();
                instance.TimelineSequenceUseCase = new TimelineSequenceUseCase<TimelineName.JumpCircleTutorial>.Factory().Create();
            }
        }
    }
}

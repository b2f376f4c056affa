/*
 * Drives the workshop step-finish scene. On start it asks DoughUseCase which finish timeline to
 * play, logs that name to analytics, plays it, and moves the dough to its next state when the
 * director stops. Views can watch for the dough reaching Done, then leave through the transition
 * use case with NextScene or TransitionToTitle. The nested Factory must fill the use-case
 * properties before any method runs, since every method reads them.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility.Extension;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.UseCase;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using TimelineEntity = JalsaTia.Velnedex.Data.Entity.Workshop.TimelineEntity;
using SceneManagement = UnityEngine.SceneManagement;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
    public class StepFinishPresenter :
        ITimelinePresenter<TimelineName.StepFinish, TimelineEntity.StepFinish>,
        IMusicPresenter<MusicName>
    {
        private TransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<TimelineName.StepFinish, TimelineEntity.StepFinish> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        private RoutingUseCase RoutingUseCase { get; set; }
        private DoughUseCase DoughUseCase { get; set; }

        public string AnalyticsSceneName => "workshop_stepfinish";

        public void StartScene()
        {
            PlayTimeline();
        }

        public void NextScene()
        {
            // Moves on to the noodle machine scene through the shared transition use case rather
            // than loading it directly.
            TransitionUseCase.Transition(SceneName.WorkshopNoodleMachine.GetFullQualifiedSceneName());
        }

        public void TransitionToTitle()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void PlayTimeline()
        {
            // The finish timeline is not fixed here; DoughUseCase picks it from the dough data it
            // holds.
            var timelineName = DoughUseCase.GetFinishTimelineName();

            FirebaseAnalytics.Instance.LogEventTimeline(AnalyticsSceneName, timelineName.ToString());

            // The stop subscription is made before Play so the end of this run is seen. It has no
            // First, so it stays active and reacts to every later stop of the same director as
            // well.
            this
                .GetPlayableDirector(timelineName)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Views waiting on DoughDoneAsObservable rely on a state change like this one
                    // to be notified.
                    DoughUseCase.NextState();
                });

            this
                .GetPlayableDirector(timelineName)
                .Play();
        }

        public IObservable<Unit> DoughDoneAsObservable()
        {
            return DoughUseCase.OnChangeStateAsObservable(DoughState.Done);
        }

        public class Factory : DefaultPresenterFactory<StepFinishPresenter>
        {
            /// <summary>
            /// Base initialization runs first, then the use cases are created; until then the
            /// presenter's use-case properties are null.
            /// </summary>
            protected override void Initialize(StepFinishPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.DoughUseCase = new DoughUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StepFinish, TimelineEntity.StepFinish>.Factory().Create();
            }
        }
    }
}

/*
 * Runs the repeated dough step scene. StartScene reloads the dough data, then plays the timeline
 * that matches the dough's current state and advances the state once that timeline stops. Views
 * advance it themselves through DoughStep, and subscribe to one observable per dough state (Step,
 * StepFinish, Clear, ClearFinish), to step-count changes and to the initialized dough model.
 * ShowClear adds the step-finish scene additively, so this scene stays loaded underneath. The
 * order matters: the timeline name is read from dough state, so Reload must come before
 * PlayTimeline.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility.Extension;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using TimelineEntity = JalsaTia.Velnedex.Data.Entity.Workshop.TimelineEntity;

using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
    public class StepPresenter :
        ITimelinePresenter<TimelineName.Step, TimelineEntity.Step>,
        IMusicPresenter<MusicName>
    {
        private TransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Step, TimelineEntity.Step> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        private RoutingUseCase RoutingUseCase { get; set; }
        private DoughUseCase DoughUseCase { get; set; }

        public string AnalyticsSceneName => "workshop_step";

        public void StartScene()
        {
            // Reload comes first so GetCurrentTimelineName below reads refreshed dough state, not
            // values left from an earlier visit.
            DoughUseCase.Reload();
            PlayTimeline();
        }

        public void ShowClear()
        {
            // Additive mode loads the finish scene alongside this one instead of replacing it.
            RoutingUseCase.LoadScene(SceneName.WorkshopStep_Finish.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public void DoughStep()
        {
            DoughUseCase.NextState();
        }

        public void PlayTimeline()
        {
            // The timeline played depends on the current dough state, so calling PlayTimeline
            // again after a state change can pick a different director.
            var timelineName = DoughUseCase.GetCurrentTimelineName();

            FirebaseAnalytics.Instance.LogEventTimeline(AnalyticsSceneName, timelineName.ToString());

            var timeline = this.GetPlayableDirector(timelineName);

            // First takes only one stop notification. Each call to PlayTimeline therefore advances
            // the dough state at most once, even if the same director is replayed later.
            timeline
                .OnBehaviourStopAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    DoughUseCase.NextState();
                });

            // Stopping first makes Play start the timeline over instead of continuing a run that
            // is still going.
            timeline.Stop();
            timeline.Play();
        }

        public IObservable<IDoughModel> InitializedDoughAsObservable()
        {
            // Exposes the use case's subject as a plain observable, so views can listen but cannot
            // push values into it.
            return DoughUseCase.InitializedDoughSubject;
        }

        public IObservable<Unit> DoughStepAsObservable()
        {
            return DoughUseCase.OnChangeStateAsObservable(DoughState.Step);
        }

        public IObservable<Unit> DoughStepFinishAsObservable()
        {
            return DoughUseCase.OnChangeStateAsObservable(DoughState.StepFinish);
        }

        public IObservable<Unit> DoughClearAsObservable()
        {
            return DoughUseCase.OnChangeStateAsObservable(DoughState.Clear);
        }

        public IObservable<Unit> DoughClearFinishAsObservable()
        {
            return DoughUseCase.OnChangeStateAsObservable(DoughState.ClearFinish);
        }

        /// <summary>
        /// The count is passed straight to DoughUseCase, which decides when that count counts as
        /// reached.
        /// </summary>
        public IObservable<Unit> OnChangeStepCountAsObservable(int count)
        {
            return DoughUseCase.OnChangeStepCountAsObservable(count);
        }

        public class Factory : DefaultPresenterFactory<StepPresenter>
        {
            protected override void Initialize(StepPresenter instance)
            {
                // Base initialization runs before the use cases are assigned.
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.DoughUseCase = new DoughUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Step, TimelineEntity.Step>.Factory().Create();
            }
        }
    }
}

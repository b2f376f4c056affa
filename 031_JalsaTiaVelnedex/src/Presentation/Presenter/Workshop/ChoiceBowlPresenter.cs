/*
 * Runs the bowl-choice workshop scene as a state sequence kept by the noodle bowl use case.
 * StartScene resets that use case and plays the timeline for its current state. The end of that
 * timeline, like pouring sauce, advances the state. The presenter forwards bowl selection to the
 * use case and exposes one observable for each bowl state it covers, so listeners can react to
 * each step. NextScene moves on to the boil scene, and TransitionToTitle returns to the title
 * scene.
 */
using System;
using CAFU.Core.Debug;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility.Extension;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Data.Entity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Enumerates;
using static JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using ChoiceBowlTimeline = JalsaTia.Velnedex.Data.Entity.Workshop.TimelineEntity.ChoiceBowl;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
    public class ChoiceBowlPresenter : ITimelinePresenter<ChoiceBowl, ChoiceBowlTimeline>, IMusicPresenter<MusicName>
    {
        public ChoiceBowlPresenter()
        {
        }

        TransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<ChoiceBowl, ChoiceBowlTimeline> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        RoutingUseCase RoutingUseCase { get; set; }
        NoodleBowlUseCase NoodleBowlUseCase { get; set; }

        public string AnalyticsSceneName => "workshop_choicebowl";

        public void StartScene()
        {
            NoodleBowlUseCase.Reload();
            PlayTimeline();
        }

        public void NextScene() => TransitionUseCase.Transition(SceneName.WorkshopBoil.GetFullQualifiedSceneName());

        public void TransitionToTitle() => TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());

        public void SelectNoodleBowl(NoodleBowlType type)
        {
            NoodleBowlUseCase.SelectNoodleBowl(type);
        }

        public void PourSauce()
        {
            // Pouring advances the bowl state through the same call that a finished timeline uses,
            // so user input and timeline ends drive one shared sequence.
            NoodleBowlUseCase.NextState();
        }

        public void PlayTimeline()
        {
            // The timeline name comes from the use case's current state at the time of the call,
            // so playing again after a state change picks a different timeline.
            var timeline = NoodleBowlUseCase.GetCurrentTimelineName();
            FirebaseAnalytics.Instance.LogEventTimeline(AnalyticsSceneName, timeline.ToString());
            // Each time this director's behaviour stops, the bowl state moves forward one step.
            this.GetPlayableDirector(timeline).OnBehaviourStopAsObservable()
                .Subscribe(_ => NoodleBowlUseCase.NextState());
            this.GetPlayableDirector(timeline).Play();
        }

        public IObservable<INoodleBowlModel> InitializedNoodleBowlAsObservable()
        {
            // Returns the use case's subject directly, typed only as an observable, so callers can
            // subscribe but cannot push values.
            return NoodleBowlUseCase.InitializedNoodleBowlSubject;
        }

        public IObservable<Unit> NoodleBowlWaitFinishAsObservable()
        {
            // Like the four methods below, it emits only when the bowl state changes to its own
            // state.
            return NoodleBowlUseCase.OnChangeStateAsObservable(NoodleBowlState.WaitFinish);
        }

        public IObservable<Unit> NoodleBowlChoiceAsObservable()
        {
            return NoodleBowlUseCase.OnChangeStateAsObservable(NoodleBowlState.Choice);
        }

        public IObservable<Unit> NoodleBowlChoiceFinishAsObservable()
        {
            return NoodleBowlUseCase.OnChangeStateAsObservable(NoodleBowlState.ChoiceFinish);
        }

        public IObservable<Unit> NoodleBowlPourAsObservable()
        {
            return NoodleBowlUseCase.OnChangeStateAsObservable(NoodleBowlState.Pour);
        }

        public IObservable<Unit> NoodleBowlDoneAsObservable()
        {
            return NoodleBowlUseCase.OnChangeStateAsObservable(NoodleBowlState.Done);
        }

        /// <summary>
        /// Creates each use case the presenter needs, so its methods depend on this initialization
        /// running first.
        /// </summary>
        public class Factory : DefaultPresenterFactory<ChoiceBowlPresenter>
        {
            protected override void Initialize(ChoiceBowlPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<ChoiceBowl, ChoiceBowlTimeline>.Factory().Create();
                instance.NoodleBowlUseCase = new JalsaTia.Velnedex.Domain.UseCase.NoodleBowlUseCase.Factory().Create();
            } 
        }
    }
}

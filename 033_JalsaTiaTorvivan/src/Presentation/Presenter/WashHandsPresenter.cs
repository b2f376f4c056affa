/*
 * Connects the wash-hands scene's views to its use cases. Gauge, drag-flag and finish-place-code
 * calls are forwarded to use cases, and transitions to the title or menu scene go through
 * TransitionUseCase. PlayableDirectors are resolved for the current and last WashHands timeline.
 * All eight use-case properties are filled only by Factory.Initialize, so the presenter must be
 * created through its Factory. Public properties serve the implemented presenter interfaces, and
 * private ones back the methods below.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Utility;
using System;
using UniRx;
using UnityEngine.Playables;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary>
    /// The WashHands enum and entity arguments here match the TimelineUseCase and
    /// TimelineSequenceUseCase property types, so they have to be changed together.
    /// </summary>
    public class WashHandsPresenter
        : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.WashHands, Data.Entity.TimelineEntity.WashHands>, IDialogControllablePresenter, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter, ITimelineSequencePresenter<TimelineName.WashHands>
    {
        private MenuUseCase MenuUseCase { get; set; }
        private TransitionUseCase TransitionUseCase { get; set; }
        private WashHandsUseCase WashHandsUseCase { get; set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.WashHands, Data.Entity.TimelineEntity.WashHands> TimelineUseCase { get; private set; }
        public TimelineSequenceUseCase<TimelineName.WashHands> TimelineSequenceUseCase { get; private set; }

        /// <summary>
        /// Assigns nothing; until Factory.Initialize runs, every use-case property is null and any
        /// method call throws.
        /// </summary>
        public WashHandsPresenter()
        {
        }

        public void TransitionToTitle()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void TransitionToMenu()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Reads the code from MenuUseCase each time; this presenter keeps no copy of it.
        /// </summary>
        public string GetFinishPlaceCode()
        {
            return MenuUseCase.GetFinishPlaceCode();
        }

        public PlayableDirector GetCurrentPlayableDirector()
        {
            // The current timeline name from the sequence is passed to GetPlayableDirector;
            // GetLastPlayableDirector repeats this with the last name instead.
            return this.GetPlayableDirector(this.GetCurrentTimelineName());
        }

        public PlayableDirector GetLastPlayableDirector()
        {
            return this.GetPlayableDirector(this.GetLastTimelineName());
        }

        public void IncreaseGauge(float amount)
        {
            // The gauge value is held by WashHandsUseCase, and OnGaugeMaxAsObservable returns that
            // use case's own stream, so raising and observing act on one state.
            WashHandsUseCase.IncreaseGauge(amount);
        }

        public IObservable<Unit> OnGaugeMaxAsObservable()
        {
            return WashHandsUseCase.OnGaugeMaxAsObservable();
        }
        
        public bool CanDrag()
        {
            return WashHandsUseCase.CanDrag();
        }

        public void SetCanDrag(bool canDrag)
        {
            WashHandsUseCase.SetCanDrag(canDrag);
        }

        public class Factory
            : DefaultPresenterFactory<WashHandsPresenter>
        {
            protected override void Initialize(WashHandsPresenter instance)
            {
                // After base initialization each use case comes from its own Factory; none is read
                // here, so the assignment order is free.
                base.Initialize(instance);
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineSequenceUseCase = new TimelineSequenceUseCase<TimelineName.WashHands>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.WashHands, Data.Entity.TimelineEntity.WashHands>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.WashHandsUseCase = new WashHandsUseCase.Factory().Create();
            }
        }
    }
}

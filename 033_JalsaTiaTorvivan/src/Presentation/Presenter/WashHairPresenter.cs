/*
 * Connects the wash-hair scene's views to its use cases. Gauge, drag-flag and place-code calls are
 * forwarded to use cases, and scene changes go through TransitionUseCase. PlayableDirectors are
 * resolved for the current and last timeline of the WashHair sequence. Factory.Initialize is the
 * only code that assigns the eight use-case properties, so instances must come from the Factory.
 * The public properties are exposed for the presenter interfaces the class implements, and the
 * private ones back the methods written here.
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
    /// Both WashHair generic arguments match the TimelineUseCase and TimelineSequenceUseCase
    /// property types below, so the enum and entity type must change together.
    /// </summary>
    public class WashHairPresenter
        : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.WashHair, Data.Entity.TimelineEntity.WashHair>, IDialogControllablePresenter, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter, ITimelineSequencePresenter<TimelineName.WashHair>
    {
        private MenuUseCase MenuUseCase { get; set; }
        private TransitionUseCase TransitionUseCase { get; set; }
        private WashHairUseCase WashHairUseCase { get; set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.WashHair, Data.Entity.TimelineEntity.WashHair> TimelineUseCase { get; private set; }
        public TimelineSequenceUseCase<TimelineName.WashHair> TimelineSequenceUseCase { get; private set; }

        /// <summary>
        /// Sets nothing, so every use case stays null until Factory.Initialize assigns it; any
        /// method called on an instance made with new alone throws.
        /// </summary>
        public WashHairPresenter()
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

        public string GetPlaceCode()
        {
            return MenuUseCase.GetFinishPlaceCode();
        }

        public PlayableDirector GetCurrentPlayableDirector()
        {
            // GetCurrentTimelineName yields a WashHair timeline name and GetPlayableDirector maps
            // it to its director; the last variant below differs only in asking for the last name.
            return this.GetPlayableDirector(this.GetCurrentTimelineName());
        }

        public PlayableDirector GetLastPlayableDirector()
        {
            return this.GetPlayableDirector(this.GetLastTimelineName());
        }

        public void IncreaseGauge(float amount)
        {
            // Gauge state lives in WashHairUseCase. Callers raise it here and subscribe to
            // OnGaugeMaxAsObservable below, which hands back that same use case's stream.
            WashHairUseCase.IncreaseGauge(amount);
        }

        public IObservable<Unit> OnGaugeMaxAsObservable()
        {
            return WashHairUseCase.OnGaugeMaxAsObservable();
        }
        
        public bool CanDrag()
        {
            return WashHairUseCase.CanDrag();
        }

        public void SetCanDrag(bool canDrag)
        {
            WashHairUseCase.SetCanDrag(canDrag);
        }

        public class Factory
            : DefaultPresenterFactory<WashHairPresenter>
        {
            protected override void Initialize(WashHairPresenter instance)
            {
                // Base initialization runs first, then each use case is built by its own Factory;
                // their order among themselves does not matter because none is read during
                // initialization.
                base.Initialize(instance);
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineSequenceUseCase = new TimelineSequenceUseCase<TimelineName.WashHair>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.WashHair, Data.Entity.TimelineEntity.WashHair>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.WashHairUseCase = new WashHairUseCase.Factory().Create();
            }
        }
    }
}

/*
 * Presents the pilot scene. It plays the Show timeline and re-enables the shared EventActivator
 * once Show stops, then moves on to the Flight scene or back to Title on request. Destination
 * lookups, either the selected one or one by DestinationType, are forwarded to DestinationUseCase.
 * Music and timeline use cases are exposed for the interfaces it implements, and all use cases are
 * assigned by the nested Factory.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public partial class PilotPresenter : IBackButtonPresenter,  IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Pilot, Pilot>, IFirebaseAnalyticsPresenter
    {
        /// <summary>
        /// Starts as true, so the back button is enabled unless something sets it to false.
        /// </summary>
        public bool ButtonBackEnabled { get; set; } = true;

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Pilot, Pilot> TimelineUseCase { get; private set; }
        public string AnalyticsSceneName => "pilot";

        TransitionUseCase TransitionUseCase { get; set; }
        DestinationUseCase DestinationUseCase { get; set; }
    }

    public partial class PilotPresenter
    {
        public void StartScene()
        {
            // Events are enabled only after the Show timeline stops, not when it begins playing.
            this.GetPlayableDirector(TimelineName.Pilot.Show).OnBehaviourStopAsObservable()
            .Subscribe(_ =>
            {
                Singleton<EventActivator>.Instance.Activate();
            });

            this.GetPlayableDirector(TimelineName.Pilot.Show).Play();
        }

        public void MoveNextScene()
        {
            // Both exits go through TransitionUseCase with a fully qualified scene name: Flight
            // here and Title in OnTapButtonBack.
            TransitionUseCase.Transition(SceneName.Flight.GetFullQualifiedSceneName());
        }

        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public IDestinationModel GetSelectedDestinationModel()
        {
            return DestinationUseCase.GetSelectedDestinationModel();
        }

        public IDestinationModel GetDestinationModel(DestinationType type)
        {
            // Looks up a destination by its type, regardless of which destination is currently
            // selected.
            return DestinationUseCase.GetDestinationModel(type);
        }
    }

    public partial class PilotPresenter
    {
        public class Factory : DefaultPresenterFactory<PilotPresenter>
        {
            protected override void Initialize(PilotPresenter instance)
            {
                // Base setup runs first, then each use case is created fresh for this presenter.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Pilot, Pilot>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();
            }
        }
    }
}

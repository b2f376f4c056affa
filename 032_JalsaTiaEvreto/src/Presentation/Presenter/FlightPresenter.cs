/*
 * Runs the flight scene. StartScene plays the Flight.Show timeline and, when that timeline's stop
 * stream fires, moves to the Attendant scene. SetLandmark passes the selected destination from the
 * destination use case to the landmark use case, which returns a landmark. That landmark's
 * timeline GameObject is then bound into the Show timeline's track named "Flight2". GetCloudModel
 * returns a random cloud model from the cloud use case. The nested Factory assigns every use case
 * before any of these calls.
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
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityModule.Playables;
using UnityEngine;
using UnityEngine.Playables;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class FlightPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Flight, Data.Entity.TimelineEntity.Flight>
    {
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.Flight, Data.Entity.TimelineEntity.Flight> TimelineUseCase { get; private set; }

        TransitionUseCase TransitionUseCase { get; set; }
        public LandmarkUseCase LandmarkUseCase { get; set; }
        public string AnalyticsSceneName => "flihgt";
        DestinationUseCase DestinationUseCase { get; set; }
        CloudUseCase CloudUseCase { get; set; }

        /// <summary>
        /// Chains three lookups. The selected destination gives a DestinationType, that type gives
        /// a landmark model, and the landmark model's TimelineName gives a director. For a
        /// destination of type X, the director named by X's landmark becomes the Flight2 binding of
        /// the Show timeline.
        /// </summary>
        public void SetLandmark()
        {
            var selectedDestinationModel = GetDestinationModel();
            var landmarkModel = GetLandmarkModel(selectedDestinationModel.Type);
            var playableDirector = this.GetPlayableDirector(landmarkModel.TimelineName);
            // The track is found by the literal name "Flight2" and receives the landmark
            // director's GameObject. If no track has that name, this link is not made.
            this.GetPlayableDirector(TimelineName.Flight.Show).SetReferenceValueByTrackName<GameObject>("Flight2", playableDirector.gameObject);
        }
        public ICloudModel GetCloudModel()
        {
            // The choice is random, so repeated calls may return different cloud models.
            return CloudUseCase.GetCloudModelRandomly();
        }
        public void StartScene()
        {
            this.GetPlayableDirector(TimelineName.Flight.Show).Play();

            // This is the only path in this class that leaves the scene. When Show stops, the
            // handler moves on to Attendant.
            this.GetPlayableDirector(TimelineName.Flight.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ => { MoveToNextScene(); });
        }
        void MoveToNextScene()
        {
            TransitionUseCase.Transition(SceneName.Attendant.GetFullQualifiedSceneName());
        }
        public ILandmarkModel GetLandmarkModel(DestinationType dest)
        {
            return LandmarkUseCase.GetLandmarkModel(dest);
        }

        public IDestinationModel GetDestinationModel()
        {
            return DestinationUseCase.GetSelectedDestinationModel();
        }

        public class Factory : DefaultPresenterFactory<FlightPresenter>
        {
            /// <summary>
            /// Base initialization runs first, and then each of the six use cases is created and
            /// assigned. The private setters are reachable because Factory is nested.
            /// </summary>
            protected override void Initialize(FlightPresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Flight, Data.Entity.TimelineEntity.Flight>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.LandmarkUseCase = new LandmarkUseCase.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();
                instance.CloudUseCase = new CloudUseCase.Factory().Create();
            }
        }
    }
}

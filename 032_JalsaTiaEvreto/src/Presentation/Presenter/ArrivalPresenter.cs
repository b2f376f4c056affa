/*
 * Drives the arrival scene. StartScene plays the main music, subscribes to the end of the show
 * timeline and then plays that timeline, so finishing the timeline moves to the result scene. The
 * back button goes to the title scene instead. The Factory supplies all four use cases, and
 * GetDestinationModel passes on the selected destination.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class ArrivalPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Arrival, TimelineEntity.Arrival>
    {
        /// <summary>
        /// Public because they implement the presenter interfaces that PlayMusic and
        /// GetPlayableDirector are called through; only the Factory sets them.
        /// </summary>
        public ITimelineUseCase<TimelineName.Arrival, TimelineEntity.Arrival> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public string AnalyticsSceneName
        {
            get { return "arrival"; }
        }

        private TransitionUseCase TransitionUseCase { get; set; }
        private DestinationUseCase DestinationUseCase { get; set; }

        public void StartScene()
        {
            this.PlayMusic(MusicName.Main, true, true);

            // Subscribes before Play, so a stop during this playback is observed.
            StartObservingShowTimelineFinished();
            PlayShowTimeline();
        }

        public IDestinationModel GetDestinationModel()
        {
            return DestinationUseCase.GetSelectedDestinationModel();
        }

        public void OnTapButtonBack()
        {
            // Goes to the title scene whether or not the show timeline has finished.
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<ArrivalPresenter>
        {
            protected override void Initialize(ArrivalPresenter instance)
            {
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Arrival, TimelineEntity.Arrival>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();
            }
        }

        private void PlayShowTimeline()
        {
            this.GetPlayableDirector(TimelineName.Arrival.Show).Play();
        }

        private void StartObservingShowTimelineFinished()
        {
            // Each stop event of the Show director triggers the transition to the result scene.
            this.GetPlayableDirector(TimelineName.Arrival.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());
                });
        }
    }
}

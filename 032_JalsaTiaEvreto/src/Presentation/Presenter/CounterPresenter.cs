/*
 * Drives a counter scene that plays the main music, shows a Show timeline and, once that timeline
 * stops, transitions to the start scene; the back button goes to the title scene instead. The
 * factory wires the timeline, music, transition, initialize and destination use cases, then calls
 * Initialize, which invokes InitializeUseCase.Rewind. Views read the selected destination through
 * GetDestinationModel.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class CounterPresenter
    : ITimelinePresenter<TimelineName.Counter, TimelineEntity.Counter>
    , IMusicPresenter<MusicName>
    {
        #region ITimelinePresenter
        public ITimelineUseCase<TimelineName.Counter, TimelineEntity.Counter> TimelineUseCase { get; private set; }
        #endregion

        #region IMusicPresenter
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        #endregion

        public string AnalyticsSceneName
        {
            get { return "counter"; }
        }

        private TransitionUseCase TransitionUseCase { get; set; }
        private IInitializeUseCase InitializeUseCase { get; set; }
        private DestinationUseCase DestinationUseCase { get; set; }

        #region Method
        public void StartScene()
        {
            this.PlayMusic(MusicName.Main, true, true);
            // Subscribing before Play puts the observer in place before the Show timeline can
            // report its stop.
            StartObservingShowTimelineFinished();
            PlayShowTimeline();
        }

        public IDestinationModel GetDestinationModel()
        {
            return DestinationUseCase.GetSelectedDestinationModel();
        }

        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        private void PlayShowTimeline()
        {
            this.GetPlayableDirector(TimelineName.Counter.Show).Play();
        }

        private void StartObservingShowTimelineFinished()
        {
            this.GetPlayableDirector(TimelineName.Counter.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Reaching the end of the Show timeline is the only path to the start scene in
                    // this presenter.
                    TransitionUseCase.Transition(SceneName.Start.GetFullQualifiedSceneName());
                });
        }

        private void Initialize()
        {
            // Called only by the factory, after InitializeUseCase has been assigned; calling it
            // earlier would use a null use case.
            InitializeUseCase.Rewind();
        }
        #endregion

        #region DefaultPresenterFactory
        public new class Factory : DefaultPresenterFactory<CounterPresenter>
        {
            protected override void Initialize(CounterPresenter instance)
            {
                // Base initialization runs first, then each use case is created. Initialize must
                // come last because it uses InitializeUseCase.
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Counter, TimelineEntity.Counter>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.InitializeUseCase = new InitializeUseCase.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
    #endregion
}

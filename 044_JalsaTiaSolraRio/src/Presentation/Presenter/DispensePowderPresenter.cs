/*
 * Runs the powder-mixing scene by chaining timelines with two domain use cases. StartScene starts
 * bgm3 and plays Show, and when Show stops, the pour use case is asked to prepare white powder.
 * When that use case signals the start of pouring for White or Orange, the matching pour timeline
 * plays. The stop of that timeline logs an analytics step and tells the use case the pour is
 * finished. Mixing is driven from outside through PrepareMixingPowder, IncreaseMixDistance and
 * OnFinishMixingPowder, and PlayMixedPowderTimeline ends the scene by loading DispensePowder_Pack
 * additively once its timeline stops.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.UseCase;
using JalsaTia.SolraRio.Utility;
using UniRx;
using UniRx.Triggers;
using static JalsaTia.SolraRio.Domain.Enumerates.PowderType;
using TimelineEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity;

namespace JalsaTia.SolraRio.Presentation.Presenter {
    public class DispensePowderPresenter : ITimelinePresenter<DispensePowder, TimelineEntity.DispensePowder>, IMusicPresenter<MusicName> {

        public string AnalyticsSceneName => "dispense_powder";

        public ITimelineUseCase<DispensePowder, TimelineEntity.DispensePowder> TimelineUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        private PourPowderUseCase PourPowderUseCase { get; set; }
        private MixPowderUseCase MixPowderUseCase { get; set; }
        private RoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        /// Read from the mix use case on each access, so it reflects that use case's current state.
        /// </summary>
        public bool CanMixPowder => MixPowderUseCase.CanMix;

        public void StartScene() {
            // bgm3 starts before the Show timeline, so the music is already running when the first
            // animation plays.
            MusicUseCase.Play(MusicName.bgm3, true, true);
            PlayShowTimeline();
        }

        private void PlayShowTimeline() {
            // The stop handler is attached before Play so the end of Show is not missed. This
            // method and the other Play*Timeline methods add a new subscription on every call.
            StartObservingShowTimelineFinished();
            this.GetPlayableDirector(DispensePowder.Show).Play();
        }
        private void StartObservingShowTimelineFinished() {
            this.GetPlayableDirector(DispensePowder.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    // Only White is requested from this presenter. Nothing in this class asks the
                    // pour use case to prepare Orange.
                    PourPowderUseCase.PreparePouringPowder(White);
                });
        }

        private void PlayPourPowderWhiteTimeline() {
            StartObservingPourPowderWhiteTimelineFinished();
            this.GetPlayableDirector(DispensePowder.PourPowderWhite).Play();
        }

        private void StartObservingPourPowderWhiteTimelineFinished() {
            this.GetPlayableDirector(DispensePowder.PourPowderWhite).OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "pour_powder_white");
                    // Reports the finished pour back to the use case, closing the loop that its
                    // start-pouring stream opened in Initialize.
                    PourPowderUseCase.FinishPouringPowder(White);
                });
        }

        private void PlayPourPowderOrangeTimeline() {
            StartObservingPourPowderOrangeTimelineFinished();
            this.GetPlayableDirector(DispensePowder.PourPowderOrange).Play();
        }

        private void StartObservingPourPowderOrangeTimelineFinished() {
            this.GetPlayableDirector(DispensePowder.PourPowderOrange).OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "pour_powder_orange");
                    PourPowderUseCase.FinishPouringPowder(Orange);
                });
        }

        public System.IObservable<PowderType> OnPreparePouringPowderObservable() {
            return PourPowderUseCase.OnPreparePouringPowderObservable();
        }

        public System.IObservable<Unit> OnPrepareMixingPowderObservable() {
            return PourPowderUseCase.OnPrepareMixingPowderObservable();
        }

        /// <summary>
        /// Forwards the drop to the pour use case. The presenter keeps no state of its own about
        /// which powders are in the bowl.
        /// </summary>
        public void PowderDraggedIntoBowl(PowderType powderType) {
            PourPowderUseCase.PowderDraggedIntoBowl(powderType);
        }

        public System.IObservable<PowderType> OnPowderDraggerdIntoBowlObservable() {
            return PourPowderUseCase.OnPowderDraggedIntoBowlObservable();
        }

        /// <summary>
        /// Starts the white pour timeline. The use case is told the pour is finished only when that
        /// timeline stops.
        /// </summary>
        private void FinishPouringPowderWhite() {
            PlayPourPowderWhiteTimeline();
        }

        private void FinishPouringPowderOrange() {
            PlayPourPowderOrangeTimeline();
        }

        public void PrepareMixingPowder() {
            MixPowderUseCase.PrepareMixing();
        }

        /// <summary>
        /// The distance goes into the mix use case's gauge. This presenter does no accumulation or
        /// limit checking.
        /// </summary>
        public void IncreaseMixDistance(float distance) {
            MixPowderUseCase.IncreaseMixGauge(distance);
        }

        public System.IObservable<Unit> OnFinishMixingPowder() {
            return MixPowderUseCase.OnFinishMixingObservable();
        }

        private void Initialize() {
            StartObservingFinishPouringWhite();
            StartObservingFinishPouringOrange();
        }
        /// <summary>
        /// Both handlers listen to the same start-pouring stream and split it by powder type, so
        /// each emission plays at most one pour timeline. Other PowderType values play nothing.
        /// </summary>
        private void StartObservingFinishPouringWhite() {
            PourPowderUseCase.OnStartPouringPowderObservable()
                .Where(powderType => powderType == White)
                .Subscribe(_ => {
                    FinishPouringPowderWhite();
                });
        }

        private void StartObservingFinishPouringOrange() {
            PourPowderUseCase.OnStartPouringPowderObservable()
                .Where(powderType => powderType == Orange)
                .Subscribe(_ => {
                    FinishPouringPowderOrange();
                });
        }

        /// <summary>
        /// Public, and not wired to OnFinishMixingPowder in this class, so the caller decides when
        /// the mixed-powder timeline plays.
        /// </summary>
        public void PlayMixedPowderTimeline() {
            StartObservingMixedPowderTimelineFinished();
            this.GetPlayableDirector(DispensePowder.MixedPowder).Play();
        }

        private void StartObservingMixedPowderTimelineFinished() {
            this.GetPlayableDirector(DispensePowder.MixedPowder).OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, "mix_powder");
                    RouteToPrescribePowderPack();
                });
        }

        private void RouteToPrescribePowderPack() {
            // Additive mode keeps this scene loaded while the pack scene is added.
            RoutingUseCase.LoadScene(SceneName.DispensePowder_Pack.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        public class Factory : DefaultPresenterFactory<DispensePowderPresenter> {
            protected override void Initialize(DispensePowderPresenter instance) {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<DispensePowder, TimelineEntity.DispensePowder>.Factory()
                    .Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory()
                    .Create();
                instance.PourPowderUseCase = new PourPowderUseCase.Factory()
                    .Create();
                instance.MixPowderUseCase = new MixPowderUseCase.Factory()
                    .Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory()
                    .Create();
                // Called after every use case is assigned, since its subscriptions go through
                // PourPowderUseCase.
                instance.Initialize();
            }
        }
    }
}

/*
 * Drives the powder-pack scene as a tap-driven sequence of two timelines followed by a scene load.
 * StartScene plays PowderFolder_Pre, and when it stops, OnFinishPowderFolderPreObservable emits.
 * OnTapGuide then plays PowderFolder, whose stop activates the EventActivator, logs a successful
 * "dispense_powder_pack" result to Firebase Analytics and emits on OnFinishPowderFolderObservable.
 * OnTapButtonPlay additively loads the DispensePowder_Finish scene through the routing use case.
 * The stop handlers are wired once, when the Factory builds the instance, not each time a timeline
 * plays.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityModule;
using TimelineEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity;

namespace JalsaTia.SolraRio.Presentation.Presenter {
    public class DispensePowderPackPresenter : ITimelinePresenter<DispensePowderPack, TimelineEntity.DispensePowderPack> {
        public string AnalyticsSceneName => "dispense_powder_pack";
        public ITimelineUseCase<DispensePowderPack, TimelineEntity.DispensePowderPack> TimelineUseCase { get; private set; }
        private IRoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        /// Both subjects are created by the Factory before Initialize runs. On an instance not
        /// built by the Factory, the observable accessors fail on null.
        /// </summary>
        private Subject<Unit> OnFinishPowderFolderPre { get; set; }
        private Subject<Unit> OnFinishPowderFolder { get; set; }

        public void StartScene() {
            PlayPowderFolderPreTimeline();
        }

        private void PlayPowderFolderPreTimeline() {
            var playableDirector = this.GetPlayableDirector(DispensePowderPack.PowderFolder_Pre);
            playableDirector.Play();
        }

        public void FinishScene() {
        }

        public IObservable<Unit> OnFinishPowderFolderPreObservable() {
            return OnFinishPowderFolderPre.AsUnitObservable();
        }

        /// <summary>
        /// Plays PowderFolder whenever called. No state here ties it to PowderFolder_Pre having
        /// stopped, so the ordering is left to the caller.
        /// </summary>
        public void OnTapGuide() {
            PlayPowderFolderTimeline();
        }

        private void PlayPowderFolderTimeline() {
            var playableDirector = this.GetPlayableDirector(DispensePowderPack.PowderFolder);
            playableDirector.Play();
        }

        public IObservable<Unit> OnFinishPowderFolderObservable() {
            return OnFinishPowderFolder.AsUnitObservable();
        }

        public void OnTapButtonPlay() {
            RouteToPrescribeFinish();
        }

        private void RouteToPrescribeFinish() {
            // Additive mode keeps the current scene loaded alongside the finish scene.
            RoutingUseCase.LoadScene(SceneName.DispensePowder_Finish.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public class Factory : DefaultPresenterFactory<DispensePowderPackPresenter> {
            protected override void Initialize(DispensePowderPackPresenter instance) {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<DispensePowderPack, TimelineEntity.DispensePowderPack>.Factory()
                    .Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory()
                    .Create();
                instance.OnFinishPowderFolderPre = new Subject<Unit>();
                instance.OnFinishPowderFolder = new Subject<Unit>();
                // Runs last because the subscriptions it sets up push into the subjects assigned
                // just above.
                instance.Initialize();
            }
        }
        private void Initialize() {
            StartObservingBehaviourStopPowderFolderPre();
            StartObservingBehaviourStopPowderFolder();
        }
        private void StartObservingBehaviourStopPowderFolderPre() {
            this.GetPlayableDirector(DispensePowderPack.PowderFolder_Pre).OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    OnFinishPowderFolderPre.OnNext(Unit.Default);
                });
        }
        private void StartObservingBehaviourStopPowderFolder() {
            this.GetPlayableDirector(DispensePowderPack.PowderFolder).OnBehaviourStopAsObservable()
            .Subscribe(_ => {
                Singleton<EventActivator>.Instance.Activate();
                // The true flag is the logged result. This runs on each stop of PowderFolder, so
                // replaying that timeline logs again.
                FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true);
                OnFinishPowderFolder.OnNext(Unit.Default);
            });
        }
    }
}

/*
 * Plays the completion timeline for the powder-dispensing finish scene and reports when it ends.
 * StartScene starts the Complete director. When that director stops, the handler activates the
 * shared EventActivator, sets CanTransition to true and pushes true through the subject returned
 * by LoadedCompleteTimelineAsObservable. Build the instance with the nested Factory, because that
 * is the only code shown that assigns the use cases and creates the subject.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityModule;
using TimelineEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity;

namespace JalsaTia.SolraRio.Presentation.Presenter {
    public class DispensePowderFinishPresenter : IFinishPresenter, ITimelinePresenter<DispensePowderFinish, TimelineEntity.DispensePowderFinish> {

        public string AnalyticsSceneName => "dispense_powder_finish";
        /// <summary>
        /// Created in Factory.Initialize. On an instance not built by the Factory,
        /// LoadedCompleteTimelineAsObservable would dereference null.
        /// </summary>
        private Subject<bool> OnLoadedCompleteTimeline { get; set; }

        public ITimelineUseCase<DispensePowderFinish, TimelineEntity.DispensePowderFinish> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// Stays false until the Complete timeline stops, then becomes true. It is publicly
        /// settable, so other code can also change it.
        /// </summary>
        public bool CanTransition { get; set; }

        public IObservable<bool> LoadedCompleteTimelineAsObservable() {
            return OnLoadedCompleteTimeline.AsObservable();
        }

        public void StartScene() {
            PlayCompleteTimeline();
        }

        public void FinishScene() {
        }

        private void PlayCompleteTimeline() {
            var playableDirector = this.GetPlayableDirector(DispensePowderFinish.Complete);
            // The stop handler is attached before Play so the end of playback is not missed. Each
            // call adds another subscription.
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    Singleton<EventActivator>.Instance.Activate();
                    CanTransition = true;
                    OnLoadedCompleteTimeline.OnNext(true);
                });
            playableDirector.Play();
        }

        private void Initialize() {
        }

        public class Factory : DefaultPresenterFactory<DispensePowderFinishPresenter> {
            protected override void Initialize(DispensePowderFinishPresenter instance) {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<DispensePowderFinish, TimelineEntity.DispensePowderFinish>.Factory()
                    .Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory()
                    .Create();
                instance.OnLoadedCompleteTimeline = new Subject<bool>();

                instance.Initialize();
            }
        }
    }
}

/*
 * Runs the end screen of the tablet step. It plays the Complete timeline on StartScene, and on its
 * stop it activates the EventActivator, sets CanTransition and emits true through
 * LoadedCompleteTimelineAsObservable. Unlike the syrup finish screen, it also exposes tablet
 * models by index from TabletPrescriptionUseCase. The nested Factory assigns all the use cases and
 * the subject, so instances must come from it.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.UseCase;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
namespace JalsaTia.SolraRio.Presentation.Presenter
{
    public class DispenseTabletFinishPresenter : IFinishPresenter, ITimelinePresenter<DispenseTabletFinish, Data.Entity.TimelineEntity.DispenseTabletFinish>
    {
        public class Factory : DefaultPresenterFactory<DispenseTabletFinishPresenter>
        {
            protected override void Initialize(DispenseTabletFinishPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<DispenseTabletFinish, Data.Entity.TimelineEntity.DispenseTabletFinish>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TabletPrescriptionUseCase = new TabletPrescriptionUseCase.Factory().Create();
                // Only the factory creates the subject. Without it, the stop handler and
                // LoadedCompleteTimelineAsObservable would both reach a null field.
                instance.OnLoadedCompleteTimeline = new Subject<bool>();
                instance.Initialize();
            }
        }

        private Subject<bool> OnLoadedCompleteTimeline;

        public DispenseTabletFinishPresenter()
        {
        }

        public ITimelineUseCase<DispenseTabletFinish, Data.Entity.TimelineEntity.DispenseTabletFinish> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// False until the Complete timeline has stopped; it is also publicly settable.
        /// </summary>
        public bool CanTransition { get; set; }

        public string AnalyticsSceneName => "dispense_tablet_finish";        

        private TabletPrescriptionUseCase TabletPrescriptionUseCase { get; set; }

        public IObservable<bool> LoadedCompleteTimelineAsObservable()
        {
            return OnLoadedCompleteTimeline.AsObservable();
        }

        public void StartScene()
        {
            PlayCompleteTimeline();
        }

        private void PlayCompleteTimeline()
        {
            var playableDirector = this.GetPlayableDirector(DispenseTabletFinish.Complete);
            // Subscribing before Play guarantees this handler sees the stop of the run started
            // below.
            playableDirector.OnBehaviourStopAsObservable().Subscribe(_ => {
                Singleton<EventActivator>.Instance.Activate();
                CanTransition = true;
                // A Subject keeps no last value, so observers must subscribe before the timeline
                // stops to receive this true.
                OnLoadedCompleteTimeline.OnNext(true);
            });
            
            playableDirector.Play();
        }

        public Domain.Model.ITabletModel GetTabletModel(int index)
        {
            // The index goes to the use case unchecked; this presenter applies no range limits.
            return TabletPrescriptionUseCase.GetTabletModel(index);
        }

        public void FinishScene()
        {
        }

        private void Initialize()
        {
        }
    }
}

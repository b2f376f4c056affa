/*
 * Runs the end screen of the syrup step by playing its Complete timeline as soon as StartScene is
 * called. When that timeline stops, it activates the EventActivator singleton, sets CanTransition,
 * and emits true on the subject behind LoadedCompleteTimelineAsObservable. The nested Factory must
 * build the instance, because only its Initialize assigns the use cases and creates the subject.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.Presenter
{
    public class DispenseSyrupFinishPresenter : ITimelinePresenter<DispenseSyrupFinish, Data.Entity.TimelineEntity.DispenseSyrupFinish>, IFinishPresenter
    {
        public class Factory : DefaultPresenterFactory<DispenseSyrupFinishPresenter>
        {
            protected override void Initialize(DispenseSyrupFinishPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<DispenseSyrupFinish, Data.Entity.TimelineEntity.DispenseSyrupFinish>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // The subject is created only here. An instance made through the public
                // constructor alone keeps OnLoadedCompleteTimeline as null.
                instance.OnLoadedCompleteTimeline = new Subject<bool>();
                instance.Initialize();
            }
        }

        private Subject<bool> OnLoadedCompleteTimeline;

        public DispenseSyrupFinishPresenter()
        {
        }

        public ITimelineUseCase<DispenseSyrupFinish, Data.Entity.TimelineEntity.DispenseSyrupFinish> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// Stays false until the Complete timeline has stopped. It is public, so other code can
        /// also set it.
        /// </summary>
        public bool CanTransition { get; set; }

        public string AnalyticsSceneName => "dispense_syrup_finish";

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
            var playableDirector = this.GetPlayableDirector(DispenseSyrupFinish.Complete);
            // The stop handler is attached before Play, so the stop of this run cannot occur
            // before anyone is listening.
            playableDirector.OnBehaviourStopAsObservable().Subscribe(_ => {
                Singleton<EventActivator>.Instance.Activate();
                CanTransition = true;
                // A plain Subject does not replay, so an observer that subscribes after this
                // OnNext never receives the true.
                OnLoadedCompleteTimeline.OnNext(true);
            });
            
            playableDirector.Play();
        }

        public void FinishScene()
        {
        }

        private void Initialize()
        {
        }
    }
}

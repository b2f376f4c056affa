/*
 * Plays the completion timeline of the ointment-dispensing finish scene and reports when it stops.
 * StartScene starts the timeline's director. When its behaviour stops, the handler activates the
 * EventActivator singleton, sets CanTransition and emits true to subscribers. The nested Factory
 * builds instances and must create the subject before anything subscribes or the scene starts.
 */
using System;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine;
using DispenseOintmentFinishTimeline = JalsaTia.SolraRio.Data.Entity.TimelineEntity.DispenseOintmentFinish;
using DispenseOintmentFinish = JalsaTia.SolraRio.Domain.Enumerates.TimelineName.DispenseOintmentFinish;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using JalsaTia.Common.Transition.Domain.UseCase;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.Presenter {
    public class DispenseOintmentFinishPresenter : ITimelinePresenter<DispenseOintmentFinish, DispenseOintmentFinishTimeline>, IFinishPresenter {

        public ITimelineUseCase<DispenseOintmentFinish, DispenseOintmentFinishTimeline> TimelineUseCase { get; private set; }
        public TransitionUseCase TransitionUseCase { get; private set; }

        public bool CanTransition { get; set; }
        public string AnalyticsSceneName { get { return "dispense_ointment_finish"; } }

        /// <summary>
        /// Created only in Factory.Initialize; until then it is null.
        /// </summary>
        Subject<bool> OnLoadedCompleteTimeline;

        /// <summary>
        /// AsObservable lets subscribers listen without being able to push values into the subject.
        /// </summary>
        public IObservable<bool> LoadedCompleteTimelineAsObservable () {
            return OnLoadedCompleteTimeline.AsObservable ();
        }

        public void StartScene () {
            PlayCompleteTimeline ();
        }

        void PlayCompleteTimeline () {
            var playableDirector = this.GetPlayableDirector (DispenseOintmentFinish.Complete);
            // The subscription is made before Play, so the stop of this playback is observed.
            playableDirector.OnBehaviourStopAsObservable ().Subscribe (_ => {
                Singleton<EventActivator>.Instance.Activate ();
                // Set before OnNext, so subscribers reacting to the event already see
                // CanTransition as true.
                CanTransition = true;
                // 完了タイムラインのロードが完了(完了時の挿入イベントを全て消化)
                OnLoadedCompleteTimeline.OnNext (true);
            });
            playableDirector.Play ();
        }

        public void FinishScene () {
        }

        void Initialize () {
        }

        public class Factory : DefaultPresenterFactory<DispenseOintmentFinishPresenter> {

            protected override void Initialize (DispenseOintmentFinishPresenter instance) {
                base.Initialize (instance);
                instance.TimelineUseCase = new TimelineUseCase<DispenseOintmentFinish, DispenseOintmentFinishTimeline>.Factory ().Create ();
                instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
                // Must exist before StartScene, because both the stop handler and
                // LoadedCompleteTimelineAsObservable use it.
                instance.OnLoadedCompleteTimeline = new Subject<bool> ();
                instance.Initialize ();
            }

        }

    }
}

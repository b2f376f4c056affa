/*
 * Runs the tutorial overlay that the screening scene loads on top of itself. StartScene plays the
 * Show timeline, and when it ends OnEndTutorialAsObservable emits. NextScene plays the Hide
 * timeline and, when it ends, calls CloseTutorial for the tutorial scene. The screening presenter
 * starts its stage when that scene unloads. The nested factory creates the timeline, routing and
 * key-value use cases that the interface extensions use.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Application;
using JalsaTia.Common.Dialog.Domain.Model;
using JalsaTia.Common.Dialog.Domain.UseCase;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Utility;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Norterel.Utility.FirebaseAnalytics;

namespace JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening
{
	public class SoybeanScreeningTutorialPresenter : ITimelinePresenter<TimelineName.SoybeanScreeningTutorial, TimelineEntity.SoybeanScreeningTutorial>,
                                                     IAnalyticsPresenter,
                                                     IAddtiveTutorialPresenter
    {
        /// <summary>
        /// Pushed to only from StartScene; outside code sees it through OnEndTutorialAsObservable,
        /// which exposes it as a plain IObservable so callers can subscribe but not emit.
        /// </summary>
        readonly Subject<Unit> OnEntTutorialSubject = new Subject<Unit>();

		public class Factory : DefaultPresenterFactory<SoybeanScreeningTutorialPresenter>
		{
			protected override void Initialize(SoybeanScreeningTutorialPresenter instance)
			{
				base.Initialize(instance);

                // UseCase
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.SoybeanScreeningTutorial, TimelineEntity.SoybeanScreeningTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // Uses the tutorial save path, kept apart from the path the screening presenter
                // uses for its score.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);
            }
		}
		public ITimelineUseCase<TimelineName.SoybeanScreeningTutorial, TimelineEntity.SoybeanScreeningTutorial> TimelineUseCase { get; private set; }
        public IKeyValueUseCase KeyValueUseCase { get; set; }
        public IRoutingUseCase RoutingUseCase { get; set; }
        public IObservable<Unit> OnEndTutorialAsObservable { get { return OnEntTutorialSubject; } }

        /// <summary>
        /// The same play pattern as the screening presenter: subscribe to the stop first, skip a
        /// null action, then Stop and Play so the timeline runs from its start.
        /// </summary>
        void PlayTimeline(TimelineName.SoybeanScreeningTutorial timeline, Action action = null)
        {
            var timelineEntity = this.GetPlayableDirector(timeline);
            timelineEntity.OnBehaviourStopAsObservable()
                          .Where(_ => action != null)
                          .Subscribe(_ =>
            {
                action();
            });
            timelineEntity.Stop();
            timelineEntity.Play();
        }

		public void StartScene()
		{
            // Each StartScene call makes one more emission on the end-of-tutorial observable once
            // the Show timeline stops.
            PlayTimeline(TimelineName.SoybeanScreeningTutorial.Show, () => {
                OnEntTutorialSubject.OnNext(Unit.Default);
            });
		}


		public void NextScene()
        {
            // The tutorial scene is closed only after the Hide timeline has finished, so the exit
            // animation is seen before the unload.
            PlayTimeline(TimelineName.SoybeanScreeningTutorial.Hide, () => {
                this.CloseTutorial(SceneName.SoybeanScreening_Tutorial);
            });
        }

        public string AnalyticsSceneName
        {
            get { return "soybean_screening_tutorial"; }
        }
    }
}

/*
 * Drives the centrifugation tutorial overlay with two timelines. StartScene plays Show, and when
 * that director reports its stop, it emits on OnEndTutorialAsObservable. NextScene plays Hide and
 * then calls CloseTutorial, which records the tutorial as watched and unloads the
 * Centrifugation_Tutorial scene. The nested Factory must run before either call, because the
 * extension methods read the timeline, routing and key-value use cases it supplies.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Domain.View;
using static JalsaTia.Norterel.Data.Entity.TimelineEntity;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using static CAFU.Core.Utility.Factory;
using static CAFU.Timeline.Presentation.Presenter.TimelinePresenterExtension;

namespace JalsaTia.Norterel.Presentation.Presenter.Centrifugation
{
	public class CentrifugationTutorialPresenter : ITimelinePresenter<TimelineName.CentrifugationTutorial, CentrifugationTutorial>, IAddtiveTutorialPresenter, IAnalyticsPresenter
	{
		public CentrifugationTutorialPresenter()
		{
		}

		public ITimelineUseCase<TimelineName.CentrifugationTutorial, CentrifugationTutorial> TimelineUseCase { get; private set; }

		public IKeyValueUseCase KeyValueUseCase { get; set; }
		public IRoutingUseCase RoutingUseCase { get; set; }

		/// <summary>
		/// This is a plain Subject, so it does not replay: a listener must subscribe before the
		/// Show timeline stops or it misses the end signal.
		/// </summary>
		private readonly Subject<Unit> OnEntTutorialSubject = new Subject<Unit>();
		public IObservable<Unit> OnEndTutorialAsObservable => OnEntTutorialSubject;


		/// <summary>
		/// Hooks action to the director's stop notification and then restarts playback; with a null
		/// action the filter drops every notification.
		/// </summary>
		void PlayTimeline(TimelineName.CentrifugationTutorial timeline, Action action = null)
		{
			var playableDirector = this.GetPlayableDirector(timeline);
			playableDirector
				.OnBehaviourStopAsObservable()
				.Where(_ => action != null)
				.Subscribe(_ =>
				{
					action();
				});

			// Stopping first makes Play start afresh even if this director is already running.
			playableDirector.Stop();
			playableDirector.Play();

		}
		public void StartScene()
		{
			PlayTimeline(TimelineName.CentrifugationTutorial.Show, () =>
			{
				OnEntTutorialSubject.OnNext(Unit.Default);
			});
		}

		public void NextScene()
		{
			PlayTimeline(TimelineName.CentrifugationTutorial.Hide, () => this.CloseTutorial(SceneName.Centrifugation_Tutorial));
		}

		public string AnalyticsSceneName => "centrifugation_tutorial";

		public class Factory : DefaultPresenterFactory<CentrifugationTutorialPresenter>
		{
			protected override void Initialize(CentrifugationTutorialPresenter instance)
			{
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.CentrifugationTutorial, CentrifugationTutorial>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				// Tutorial flags live under KeyValueTutorialSavePath, a separate store from the
				// KeyValueSavePath one the result scene uses for points.
				instance.KeyValueUseCase = new CAFU.KeyValueStore.Domain.UseCase.DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);
			}
		}
	}
}

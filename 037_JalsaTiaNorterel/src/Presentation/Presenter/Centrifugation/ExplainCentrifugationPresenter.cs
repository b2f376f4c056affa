/*
 * Opens the centrifugation explanation scene by playing its Show timeline once. StartScene passes
 * a null action, so nothing is chained to the end of that timeline and this class does not move to
 * another scene itself. The nested Factory fills in the transition, timeline and music use cases.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using static JalsaTia.Norterel.Data.Entity.TimelineEntity;
using JalsaTia.Norterel.Domain.View;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using static CAFU.Core.Utility.Factory;
using static CAFU.Timeline.Presentation.Presenter.TimelinePresenterExtension;

namespace JalsaTia.Norterel.Presentation.Presenter.Centrifugation
{
	public class ExplainCentrifugationPresenter :
		IButtonTransitionPresenter, IMusicPresenter<MusicName>,
		IAnalyticsPresenter, ITimelinePresenter<TimelineName.ExplainCentrifugation, ExplainCentrifugation>
	{
		public ExplainCentrifugationPresenter()
		{
		}

		public TransitionUseCase TransitionUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.ExplainCentrifugation, ExplainCentrifugation> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
                    
		public void StartScene()
		{
			this.PlayTimeline(TimelineName.ExplainCentrifugation.Show, null);
		}

		/// <summary>
		/// Hooks action to the director's stop notification, then calls Stop and Play so playback
		/// restarts even if the director was running. A null action makes the filter drop every
		/// notification.
		/// </summary>
		void PlayTimeline(TimelineName.ExplainCentrifugation timeline, Action action = null)
		{
			var playableDirector = this.GetPlayableDirector(timeline);
			playableDirector
				.OnBehaviourStopAsObservable()
				.Where(_ => action != null)
				.Subscribe(_ =>
				{
					action();
				});

			playableDirector.Stop();
			playableDirector.Play();

		}

		/// <summary>
		/// Constant label that identifies this scene in analytics.
		/// </summary>
		public string AnalyticsSceneName => "explain_centrifugation";

		public class Factory : DefaultPresenterFactory<ExplainCentrifugationPresenter>
		{
			protected override void Initialize(ExplainCentrifugationPresenter instance)
			{
				base.Initialize(instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.ExplainCentrifugation, ExplainCentrifugation>.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
			}
		}
	}
}

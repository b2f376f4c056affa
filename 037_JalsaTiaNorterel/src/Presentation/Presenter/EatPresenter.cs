/*
 * Runs the eating scene. StartScene announces a random avatar, then plays the Miso or Tounyu Show
 * timeline depending on the current work type. When that timeline's director reports its stop,
 * NextScene transitions to the Finish scene. IsMiso reads the work type from GameSelectionUseCase,
 * whose value SetWorkType changes. The Factory supplies all four use cases before StartScene runs.
 */
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Domain.View;
using static JalsaTia.Norterel.Data.Entity.TimelineEntity;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using ExtraLinq;
using static CAFU.Core.Utility.Factory;
using static CAFU.Timeline.Presentation.Presenter.TimelinePresenterExtension;


namespace JalsaTia.Norterel.Presentation.Presenter
{
	public class EatPresenter : IButtonTransitionPresenter, IGameSelectionPresenter,
		IAnalyticsPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Eat, Eat>
	{
		/// <summary>
		/// ReplaySubject keeps the chosen avatar, so a view that subscribes to
		/// OnChangeAvatarAsObservable after StartScene still receives it.
		/// </summary>
		ReplaySubject<AvatarType> AvatarSubject = new ReplaySubject<AvatarType>();
		public EatPresenter()
		{
		}

		public TransitionUseCase TransitionUseCase { get; set; }
		public ITimelineUseCase<TimelineName.Eat, Eat> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public ISingletonGenericStateUseCase<WorkType> GameSelectionUseCase { get; set; }

		public IObservable<AvatarType> OnChangeAvatarAsObservable => AvatarSubject;

		public void StartScene()
		{
			// Enumerates every AvatarType value, takes one through ExtraLinq's Random and emits it
			// before the timeline starts.
			AvatarSubject.OnNext(Enum.GetValues(typeof(AvatarType)).Cast<AvatarType>().ToList().Random());
			// Miso plays Show_Miso; every other work type plays Show_Tounyu.
			PlayTimeline(this.IsMiso() ? TimelineName.Eat.Show_Miso : TimelineName.Eat.Show_Tounyu, NextScene);
		}

		void PlayTimeline(TimelineName.Eat timeline, Action action = null)
		{
			var playableDirector = this.GetPlayableDirector(timeline);
			playableDirector
				.OnBehaviourStopAsObservable()
				.Where(_ => action != null)
				.Subscribe(_ =>
				{
					action();
				});

			// Stop before Play restarts playback even if this director is already running; a null
			// action makes the filter drop every stop notification.
			playableDirector.Stop();
			playableDirector.Play();
		}

		void NextScene()
		{
			TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
		}

		public string AnalyticsSceneName => "eat";

		public class Factory : DefaultPresenterFactory<EatPresenter>
		{
			protected override void Initialize(EatPresenter instance)
			{
				base.Initialize(instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Eat, Eat>.Factory().Create();
                // IsMiso reads this use case's current WorkType, so the value must be set before
                // StartScene.
                instance.GameSelectionUseCase = new SingletonGenericStateUseCase<WorkType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
			}
		}
	}
}

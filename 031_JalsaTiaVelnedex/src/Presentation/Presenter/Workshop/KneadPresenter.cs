/*
 * Runs the kneading step. The bowl's current state picks which timeline plays, and the ingredient
 * and bowl use cases each advance one state when that timeline's director stops or when an
 * ingredient lands in the bowl. Views subscribe to the state-filtered observables exposed here to
 * react to each ingredient or bowl transition, and they feed kneading input back through
 * AddKneadScore. StartScene reloads both use cases before playing the first timeline. NextScene
 * moves on to the step scene, and TransitionToTitle returns to the title. Dependencies are
 * assigned only by the nested Factory.
 */
using UnityEngine;
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UniRx.Triggers;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Data.Entity.Workshop;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;
using FirebaseAnalytics = JalsaTia.Velnedex.Utility.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
	public class KneadPresenter : ITimelinePresenter<TimelineName.Knead, TimelineEntity.Knead>, IMusicPresenter<MusicName>
	{
		private TransitionUseCase TransitionUseCase
		{
			get;
			set;
		}
		private IngredientUseCase IngredientUseCase
		{
			get;
			set;
		}
		private BowlUseCase BowlUseCase
		{
			get;
			set;
		}

		public ITimelineUseCase<TimelineName.Knead, TimelineEntity.Knead> TimelineUseCase
		{
			get;
			private set;
		}
		public IMusicUseCase<MusicName> MusicUseCase
		{
			get;
			private set;
		}
		public string AnalyticsSceneName
		{
			get
			{
				// Scene label sent with each timeline event logged by PlayTimeline.
				return "workshop_knead";
			}
		}

		public void StartScene()
		{
			// Both use cases are reloaded before PlayTimeline asks the bowl for its timeline name,
			// so the first clip comes from the reloaded bowl state.
			IngredientUseCase.Reload ();
			BowlUseCase.Reload ();

			PlayTimeline ();
		}

		public void NextScene()
		{
			TransitionUseCase.Transition (SceneName.WorkshopStep.GetFullQualifiedSceneName());
		}
		public void TransitionToTitle()
		{
			TransitionUseCase.Transition (SceneName.Title.GetFullQualifiedSceneName ());
		}
		public void PlayTimeline()
		{
			// The timeline name is read from the bowl at call time, so a later call plays the clip
			// for whatever state the bowl has reached by then.
			var timeline = BowlUseCase.GetCurrentTimelineName ();
			FirebaseAnalytics.Instance.LogEventTimeline (AnalyticsSceneName, timeline.ToString());
			var playableDirector = this.GetPlayableDirector (timeline);
			// When the director stops, the ingredient state advances first and the bowl state
			// second, the same order IngredientInBowl uses.
			playableDirector.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					 IngredientUseCase.NextState();
					 BowlUseCase.NextState();
				});
			playableDirector.Play ();
		}

		/// <summary>
		/// An ingredient dropped into the bowl advances the same two states, in the same order, as
		/// a finished timeline does.
		/// </summary>
		public void IngredientInBowl(IngredientType type)
		{
			IngredientUseCase.NextState ();
			BowlUseCase.NextState ();
		}

		public void AddKneadScore(float score)
		{
			BowlUseCase.AddKneadScore (score);
		}

		public IObservable<IIngredientModel> InitializedIngredientAsObservable()
		{
			return IngredientUseCase.InitializedIngredientSubject;
		}
		/// <summary>
		/// Both ingredient methods ask IngredientUseCase for the stream of one ingredient type
		/// entering one state, so a view can subscribe per ingredient.
		/// </summary>
		public IObservable<Unit> IngredientActiveAsObservable(IngredientType type)
		{
			return IngredientUseCase.OnChangeStateAsObservable (type, IngredientState.Active);
		}
		public IObservable<Unit> IngredientInactiveAsObservable(IngredientType type)
		{
			return IngredientUseCase.OnChangeStateAsObservable (type, IngredientState.Inactive);
		}

		public IObservable<IBowlModel> InitializedBowlAsObservable()
		{
			return BowlUseCase.InitializedBowlSubject;
		}
		/// <summary>
		/// Each bowl method returns the bowl state stream for one BowlState value: Ingredient, Mix,
		/// MixFinish, Clear or Done.
		/// </summary>
		public IObservable<Unit> BowlIngredientAsObservable()
		{
			return BowlUseCase.OnChangeStateAsObservable (BowlState.Ingredient);
		}
		public IObservable<Unit> BowlMixAsObservable()
		{
			return BowlUseCase.OnChangeStateAsObservable (BowlState.Mix);
		}
		public IObservable<Unit> BowlMixFinishAsObservable()
		{
			return BowlUseCase.OnChangeStateAsObservable (BowlState.MixFinish);
		}
		public IObservable<Unit> BowlClearAsObservable()
		{
			return BowlUseCase.OnChangeStateAsObservable (BowlState.Clear);
		}
		public IObservable<Unit> BowlDoneAsObservable()
		{
			return BowlUseCase.OnChangeStateAsObservable (BowlState.Done);
		}

		public class Factory : DefaultPresenterFactory<KneadPresenter>
		{
			protected override void Initialize (KneadPresenter instance)
			{
				// Assigns every use case after the base initialization; without it the properties
				// stay null and StartScene would throw.
				base.Initialize (instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
				instance.IngredientUseCase = new IngredientUseCase.Factory ().Create ();
				instance.BowlUseCase = new BowlUseCase.Factory ().Create ();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory ().Create ();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Knead, TimelineEntity.Knead>.Factory ().Create ();
			}
		}
	}
}

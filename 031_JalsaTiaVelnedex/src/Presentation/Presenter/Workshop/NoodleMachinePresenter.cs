/*
 * Runs the noodle machine step. The machine use case's current state picks the timeline, and each
 * time that timeline's director stops the machine advances one state. Player input reaches the use
 * case as handle and noodle scores. Views follow progress through observables for the machine
 * state, the handle's active state and the handle count. StartScene reloads the machine before the
 * first timeline. NextScene goes to the bowl choice scene, and TransitionToTitle goes to the
 * title. All use cases are assigned by the nested Factory, so an instance built without it has
 * null dependencies.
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
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using FirebaseAnalytics = JalsaTia.Velnedex.Utility.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Data.Entity.Workshop;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
	public class NoodleMachinePresenter : ITimelinePresenter<TimelineName.NoodleMachine, TimelineEntity.NoodleMachine>, IMusicPresenter<MusicName>
	{
		private TransitionUseCase TransitionUseCase
		{
			get;
			set;
		}

		public ITimelineUseCase<TimelineName.NoodleMachine, TimelineEntity.NoodleMachine> TimelineUseCase
		{
			get;
			private set;
		}
		public IMusicUseCase<MusicName> MusicUseCase
		{
			get;
			private set;
		}
		private RoutingUseCase RoutingUseCase
		{
			get;
			set;
		}
		private NoodleMachineUseCase NoodleMachineUseCase
		{
			get;
			set;
		}
		public string AnalyticsSceneName
		{
			get
			{
				// Scene label sent with each timeline event logged by PlayTimeline.
				return "workshop_noodlemachine";
			}
		}

		public void StartScene()
		{
			// Reload comes first so that PlayTimeline picks its timeline from the reloaded machine
			// state.
			NoodleMachineUseCase.Reload ();
			PlayTimeline ();
		}
		public void NextScene()
		{
			// After the noodle machine, play continues in the bowl choice scene.
			TransitionUseCase.Transition (SceneName.WorkshopChoiceBowl.GetFullQualifiedSceneName());
		}
		public void TransitionToTitle()
		{
			TransitionUseCase.Transition (SceneName.Title.GetFullQualifiedSceneName ());
		}

		/// <summary>
		/// Both scores are passed through unchanged; how they add up is decided inside
		/// NoodleMachineUseCase, not here.
		/// </summary>
		public void AddHandleScore(float score)
		{
			NoodleMachineUseCase.AddHandleScore (score);
		}
		public void AddNoodleScore(float score)
		{
			NoodleMachineUseCase.AddNoodleScore (score);
		}

		public void PlayTimeline()
		{
			// The timeline is chosen from the machine state at call time, so each call plays the
			// clip for the state reached so far.
			var timeline = NoodleMachineUseCase.GetCurrentTimelineName ();
			FirebaseAnalytics.Instance.LogEventTimeline (AnalyticsSceneName, timeline.ToString());
			var playableDirector = this.GetPlayableDirector (timeline);
			// Only the machine use case advances on stop here; the subscription has no Take(1), so
			// it runs on each stop of this director while it stays subscribed.
			playableDirector.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					NoodleMachineUseCase.NextState();
				});
			playableDirector.Play ();
		}

		public IObservable<INoodleMachineModel> InitializedNoodleMachineAsObservable()
		{
			return NoodleMachineUseCase.InitializedNoodleMachineSubject;
		}
		/// <summary>
		/// Handle state has its own stream in the use case, separate from the machine-state stream
		/// behind the six observables below.
		/// </summary>
		public IObservable<Unit> HandleStateActiveAsObservable()
		{
			return NoodleMachineUseCase.OnChangeHandleStateAsObservable (NoodleMachineHandleState.Active);
		}
		public IObservable<Unit> HandleStateInactiveAsObservable()
		{
			return NoodleMachineUseCase.OnChangeHandleStateAsObservable (NoodleMachineHandleState.Inactive);
		}

		/// <summary>
		/// Each of these returns the machine state stream for one NoodleMachineState value: Handle,
		/// HandleFinish, Cut, CutFinish, Put or Clear.
		/// </summary>
		public IObservable<Unit> NoodleMachineHandleAsObservable()
		{
			return NoodleMachineUseCase.OnChangeStateAsObservable (NoodleMachineState.Handle);
		}
		public IObservable<Unit> NoodleMachineHandleFinishAsObservable()
		{
			return NoodleMachineUseCase.OnChangeStateAsObservable (NoodleMachineState.HandleFinish);
		}
		public IObservable<Unit> NoodleMachineCutAsObservable()
		{
			return NoodleMachineUseCase.OnChangeStateAsObservable (NoodleMachineState.Cut);
		}
		public IObservable<Unit> NoodleMachineCutFinishAsObservable()
		{
			return NoodleMachineUseCase.OnChangeStateAsObservable (NoodleMachineState.CutFinish);
		}
		public IObservable<Unit> NoodleMachinePutAsObservable()
		{
			return NoodleMachineUseCase.OnChangeStateAsObservable (NoodleMachineState.Put);
		}
		public IObservable<Unit> NoodleMachineClearAsObservable()
		{
			return NoodleMachineUseCase.OnChangeStateAsObservable (NoodleMachineState.Clear);
		}
		/// <summary>
		/// Delivers the handle count as an int each time the use case publishes a change to it.
		/// </summary>
		public IObservable<int> OnChangeHandleCountAsObservable()
		{
			return NoodleMachineUseCase.OnChangeHandleCountAsObservable ();
		}

		public class Factory : DefaultPresenterFactory<NoodleMachinePresenter>
		{
			/// <summary>
			/// Assigns every use case after the base initialization; the timeline use case is typed
			/// to the NoodleMachine timeline names that PlayTimeline looks up.
			/// </summary>
			protected override void Initialize (NoodleMachinePresenter instance)
			{
				base.Initialize (instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
				instance.RoutingUseCase = new RoutingUseCase.Factory ().Create ();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory ().Create ();
				instance.NoodleMachineUseCase = new NoodleMachineUseCase.Factory ().Create ();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.NoodleMachine, TimelineEntity.NoodleMachine>.Factory ().Create ();
			}
		}
	}
}

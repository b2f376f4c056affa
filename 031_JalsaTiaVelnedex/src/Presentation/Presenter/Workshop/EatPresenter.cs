/*
 * Drives the eating step: each step plays a named timeline, logs it to analytics and chains the
 * next step from the director's stop callback. StartScene reloads the Kaedama count and plays
 * Show, which leads into Eat. Kaedama adds to the count, announces it and then replays into Eat.
 * Each finished Eat pushes the current count to OnFinishEatAsObservable. FinishScene mutes the
 * music for the Clear timeline, then restores it and loads the finish advertise scene. The use
 * cases are set only by the nested Factory.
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
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using FirebaseAnalytics = JalsaTia.Velnedex.Utility.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Data.Entity.Workshop;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.UseCase;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
	public class EatPresenter : ITimelinePresenter<TimelineName.Eat, TimelineEntity.Eat>, IMusicPresenter<MusicName>, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter
	{
		/// <summary>
		/// Emits the Kaedama count each time the Eat timeline stops; outside code sees it only
		/// through OnFinishEatAsObservable.
		/// </summary>
		private Subject<int> FinishEatSubject
		{
			get;
			set;
		} = new Subject<int> ();
		/// <summary>
		/// Emits the count right after Kaedama adds to it, before the Kaedama timeline starts
		/// playing.
		/// </summary>
		private Subject<int> StartKaedamaSubject
		{
			get;
			set;
		} = new Subject<int> ();

		private TransitionUseCase TransitionUseCase
		{
			get;
			set;
		}
		public ITimelineUseCase<TimelineName.Eat, TimelineEntity.Eat> TimelineUseCase
		{
			get;
			private set;
		}
		public IMusicUseCase<MusicName> MusicUseCase
		{
			get;
			private set;
		}
		public IRoutingUseCase RoutingUseCase
		{
			get;
			set;
		}
		public IFinishAdvertiseUseCase AdvertiseUseCase
		{
			get;
			set;
		}
		private KaedamaUseCase KaedamaUseCase
		{
			get;
			set;
		}
		/// <summary>
		/// Scene label sent with every timeline event this presenter logs from PlayTimeline.
		/// </summary>
		public string AnalyticsSceneName
		{
			get
			{
				return "workshop_eat";
			}
		}

		public void StartScene()
		{
			// Reload runs before the first timeline, so the first Eat completion reports the count
			// as Reload leaves it.
			KaedamaUseCase.Reload ();
			PlayTimeline (TimelineName.Eat.Show, () => Eat());
		}
		public void Kaedama()
		{
			KaedamaUseCase.Add ();
			// The count is read after Add, so subscribers receive the value that includes this
			// call's Add.
			StartKaedamaSubject.OnNext (KaedamaUseCase.KaedamaCount);
			PlayTimeline (TimelineName.Eat.Kaedama, () => Eat());
		}
		public void FinishScene()
		{
			// The music stays at zero volume only while Clear plays; the callback sets it back to
			// full before loading the advertise scene.
			MusicUseCase.SetVolume (0.0f);
			PlayTimeline (TimelineName.Eat.Clear, () =>
			{
				MusicUseCase.SetVolume (1.0f);
				this.LoadFinishAdvertiseScene ();
			});
		}
		public void ReplayGame()
		{
			TransitionUseCase.Transition (SceneName.WorkshopKnead.GetFullQualifiedSceneName ());
		}
		public void NextScene()
		{
			TransitionUseCase.Transition (SceneName.Title.GetFullQualifiedSceneName ());
		}
		private void Eat()
		{
			PlayTimeline (TimelineName.Eat.Eat, () =>
			{
				FinishEatSubject.OnNext(KaedamaUseCase.KaedamaCount);
			});
		}

		private void PlayTimeline(TimelineName.Eat timeline, Action action = null)
		{
			FirebaseAnalytics.Instance.LogEventTimeline (AnalyticsSceneName, timeline.ToString());
			var playableDirector = this.GetPlayableDirector (timeline);
			// Take(1) gives each play at most one callback, and the Where drops it when action is
			// null, so a call with no action just plays the timeline.
			playableDirector.OnBehaviourStopAsObservable ()
				.Take (1)
				.Where (_ => action != null)
				.Subscribe(_ => action());
			// Calling Stop before Play makes a director that is already running start over instead
			// of continuing.
			playableDirector.Stop ();
			playableDirector.Play ();
		}

		public IObservable<int> OnFinishEatAsObservable { get { return FinishEatSubject; } }
		public IObservable<int> OnStartKaedamaAsObservable { get { return StartKaedamaSubject; } }

		public class Factory : DefaultPresenterFactory<EatPresenter>
		{
			/// <summary>
			/// Assigns every dependency after the base initialization; without this step the use
			/// case properties stay null and StartScene would throw.
			/// </summary>
			protected override void Initialize (EatPresenter instance)
			{
				base.Initialize (instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
				instance.RoutingUseCase = new RoutingUseCase.Factory ().Create ();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory ().Create ();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Eat, TimelineEntity.Eat>.Factory ().Create ();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory ().Create ();
				instance.KaedamaUseCase = new KaedamaUseCase.Factory ().Create ();
			}
		}
	}
}

/*
 * Presenter for the parent area opened over the title scene. It can close that scene at once
 * through the back button, or after the Hide timeline stops. Once the Show timeline stops, it
 * activates the shared EventActivator. The external link button logs a tap to Firebase Analytics
 * before opening the link. Use cases are assigned by the nested Factory.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.Presenter {
	public class TitleParentPresenter : ITimelinePresenter<TimelineName.TitleParent, TitleParent>,
	IAnalyticsPresenter,
	IParentalGateControllablePresenter {
		/// <summary>
		/// Fixed target opened by OnTapButtonExternalLink.
		/// </summary>
		const string EXTERNAL_LINK_URL = "https://sponsor.example/";

		public TitleParentPresenter() { }

		public ITimelineUseCase<TimelineName.TitleParent, TitleParent> TimelineUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }

		public string AnalyticsSceneName {
			get { return "titile_parent"; }
		}

		public void StartScene() {}

		/// <summary>
		/// Unloads right away, without playing the Hide timeline first.
		/// </summary>
		public void OnTapButtonBack() {
			UnloadScene();
		}

		/// <summary>
		/// The scene is unloaded only once the Hide director stops. PlayHideTimeline starts that
		/// director, so this subscription must be in place before it plays, or the stop is missed.
		/// </summary>
		void StartObservingHideTimelineFinished() {
			this.GetPlayableDirector(TimelineName.TitleParent.Hide)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => {
					RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
				});
		}

		void PlayHideTimeline() {
			this.GetPlayableDirector(TimelineName.TitleParent.Hide).Play();
		}

		public void OnTapButtonExternalLink () {
			// The tap is logged before OpenURL is called.
			FirebaseAnalytics.Instance.LogEventTap (AnalyticsSceneName, "external_link");
			UnityEngine.Application.OpenURL(EXTERNAL_LINK_URL);
		}

		/// <summary>
		/// The EventActivator is activated only after the Show timeline has stopped playing.
		/// </summary>
		void StartObservingShowTimelineFinished() {
			this.GetPlayableDirector(TimelineName.TitleParent.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => {
					Singleton<EventActivator>.Instance.Activate();
				});
		}

		public void UnloadScene() {
			RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<TitleParentPresenter> {
			protected override void Initialize(TitleParentPresenter instance) {
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TitleParent>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
			}
		}
	}
}

/*
 * Sets up the silhouette menu scene on start: it logs a show event, activates the shared
 * EventActivator, and plays the ShowMenu timeline and the main music. It then listens to the four
 * selection timelines. Each button starts its own selection timeline, and when that timeline's
 * behaviour stops, the matching subscription moves to the scene for that silhouette.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteMenu
{
	public class Controller : Controller<Controller, SilhouetteMenuPresenter, SilhouetteMenuPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics.Instance.LogEventShow("silhouette_menu");

			Singleton<EventActivator>.Instance.Activate();

			this.GetPresenter().GetPlayableDirector(TimelineName.SilhouetteMenu.ShowMenu).Play();
			this.GetPresenter().PlayMusic(MusicName.Main);
			// The timeline name fixes the target: the dog timeline leads only to
			// TransitionToSilhouetteDog, and the same holds for crab, duck and rabbit. AddTo ends
			// each subscription along with this object.
			this.GetPresenter().GetPlayableDirector(TimelineName.SilhouetteMenu.SelectDog)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter().TransitionToSilhouetteDog())
				.AddTo(this);
			this.GetPresenter().GetPlayableDirector(TimelineName.SilhouetteMenu.SelectCrab)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter().TransitionToSilhouetteCrab())
				.AddTo(this);
			this.GetPresenter().GetPlayableDirector(TimelineName.SilhouetteMenu.SelectDuck)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter().TransitionToSilhouetteDuck())
				.AddTo(this);
			this.GetPresenter().GetPlayableDirector(TimelineName.SilhouetteMenu.SelectRabbit)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter().TransitionToSilhouetteRabbit())
				.AddTo(this);
		}
	}
}

/*
 * Opens the tutorial scene. It deactivates the shared event activator and logs a show event. It
 * arranges for the presenter to unload the scene once the Hide timeline's behaviour stops, then
 * plays the Show timeline.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilkTutorial
{
	public class Controller : Controller<Controller, PourMilkTutorialPresenter, PourMilkTutorialPresenter.Factory>
	{
		#region MonoBehaviour lifecycle

		protected override void OnStart()
		{
			base.OnStart();

			Singleton<EventActivator>.Instance.Deactivate();

			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("pour_milk_tutorial");

			// This subscription is made before Hide is played, so the unload waits for that
			// timeline's behaviour to stop.
			this.GetPresenter().GetPlayableDirector(TimelineName.PourMilkTutorial.Hide)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter().UnloadScene());

			this.GetPresenter().GetPlayableDirector(TimelineName.PourMilkTutorial.Show)
				.Play();
		}

		#endregion
	}
}

/*
 * Runs the blood vessel tutorial. It activates input and loads the presenter, then watches two
 * timelines. When the Show timeline stops, the presenter's end-of-tutorial stream gets a signal.
 * When the Hide timeline stops, the tutorial scene is closed. Both watchers are attached before
 * presenter.Start, so a stop raised after Start is caught.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;

using CAFU.Timeline.Presentation.Presenter;

using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.BloodVesselTutorial
{
	public class Controller : Controller<Controller, BloodVesselTutorialPresenter, BloodVesselTutorialPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			Input.multiTouchEnabled = false;

			Singleton<EventActivator>.Instance.Activate();

			var presenter = this.GetPresenter<BloodVesselTutorialPresenter>();
			presenter.Load();

			// Ending Show does not close anything itself. It only pushes into the presenter's
			// subject, and closing waits for the Hide timeline below.
			presenter.GetPlayableDirector<TimelineName.BloodVesselTutorial, TimelineEntity.BloodVesselTutorial>(TimelineName.BloodVesselTutorial.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => presenter.OnEndTutorialAsObservable.OnNext(Unit.Default))
				.AddTo(this);

			presenter.GetPlayableDirector<TimelineName.BloodVesselTutorial, TimelineEntity.BloodVesselTutorial>(TimelineName.BloodVesselTutorial.Hide)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => presenter.CloseTutorial(SceneName.BloodVessel_Tutorial))
				.AddTo(this);

			presenter.Start();
		}
	}
}

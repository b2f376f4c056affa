/*
 * Starts the blood vessel game scene. It turns off multi-touch and input events, then wires the
 * timer: input comes back when the timer starts, the scene finishes when the timer ends, and a
 * rush timeline plays once elapsed time reaches 30. These subscriptions are made before Load and
 * StartScene, so any timer event those calls raise is already observed. Looping scene music starts
 * last.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;

using CAFU.Timer.Presentation.Presenter;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Soltadex.Data.Entity;

using CAFU.Timeline.Presentation.Presenter;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
	public class Controller : Controller<Controller, BloodVesselPresenter, BloodVesselPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			Input.multiTouchEnabled = false;

			// Taps are ignored from here until the timer-start callback below activates events
			// again.
			UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();

			var timerPresenter = this.GetPresenter<ITimerPresenter>();
			timerPresenter.GetTimerStartedAsObservable().Subscribe(_ =>
			{
				UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
			}).AddTo(this);

			timerPresenter.GetTimerFinishedObservable().Subscribe(_ =>
			{
				this.GetPresenter<BloodVesselPresenter>().FinishScene();
			}).AddTo(this);

			// Take(1) limits the rush timeline to one play. With elapsed values 29, 30 and 31 it
			// fires only at 30.
			timerPresenter.GetElapsedTimeAsObservable()
				.Where(it => it >= 30)
				.Take(1)
				.Subscribe(_ => this.GetPresenter<BloodVesselPresenter>().PlayRushTimeline())
				.AddTo(this);

			var presenter = this.GetPresenter<BloodVesselPresenter>();
			presenter.Load();
			presenter.StartScene();

			this.GetPresenter<IMusicPresenter<MusicName>>().PlayMusic(MusicName.InsideBody, true, true);
		}
	}
}

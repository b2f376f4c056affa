/*
 * Finish screen controller. On start it logs the show event and plays the Finish.Show timeline.
 * When that timeline stops, it ends the current advertising, registers an advertise action with
 * banner, replay and finish handlers, and then loads the finish advertise scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Finish;
using SolbevioFirebaseAnalytics = JalsaTia.Solbevio.Utility.FirebaseAnalytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Solbevio.Presentation.View.Finish
{
	public partial class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory>
	{
		protected override void OnStart()
        {
			base.OnStart();

			SolbevioFirebaseAnalytics.Instance.LogEventShow("finish");

			var playableDirector = this.GetPresenter()
				.GetPlayableDirector(TimelineName.Finish.Show);

			// The stop subscription is made before Play, so ShowFinishScreen runs when the show
			// timeline ends.
			playableDirector
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => ShowFinishScreen())
				.AddTo(this);

			playableDirector.Play();
		}

		private void ShowFinishScreen()
		{
			// Advertising is ended before the new advertise action is registered and the advertise
			// scene is loaded.
			this.GetPresenter().OnEndAdvertise();

			this.GetPresenter()
				.RegisterAdvertiseAction("solbevio_finish",
										  OnBannerClick,
										  this.GetPresenter().OnButtonReplayClick,
										  this.GetPresenter().OnButtonFinishClick,
										  SolbevioFirebaseAnalytics.Instance.GetPavilionName(),
										  "finish");
			this.GetPresenter()
				.LoadFinishAdvertiseScene();
		}
	}
}

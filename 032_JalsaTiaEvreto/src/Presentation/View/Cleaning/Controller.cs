/*
 * Starts the cleaning scene after the base start-up: it disables multi-touch so one pointer drives
 * dragging, logs a show event for the presenter's scene name, plays Main music, then starts the
 * scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class Controller : Controller<Controller, CleaningPresenter, CleaningPresenter.Factory> {
		protected override void OnStart() {
			base.OnStart();

			UnityEngine.Input.multiTouchEnabled = false;

			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.Presenter.AnalyticsSceneName);

			this.Presenter.PlayMusic(MusicName.Main);

			this.Presenter.StartScene();
		}
	}
}

/*
 * Starts the cleaning tutorial scene from Unity's Start: it runs the base OnStart, disables
 * multi-touch, logs a show event for the presenter's scene name and starts the scene, without
 * playing music as the cleaning scene does.
 */
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.View.Common;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using CAFU.Core.Infrastructure.Diagnostics;
using JalsaTia.Evreto.Data.Entity;

namespace JalsaTia.Evreto.Presentation.View.CleaningTutorial {
	public class Controller : Controller<Controller, CleaningTutorialPresenter, CleaningTutorialPresenter.Factory> {
		protected override void Start() {
			base.OnStart();

			UnityEngine.Input.multiTouchEnabled = false;

			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.Presenter.AnalyticsSceneName);

			this.Presenter.StartScene();
		}
	}
}

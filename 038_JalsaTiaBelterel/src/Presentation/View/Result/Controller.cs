/*
 * Drives the start of the Result scene. Multi-touch is turned off at Awake, then Start logs a
 * screen-show event, deactivates input events and starts the presenter's scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public class Controller : Controller<Controller, ResultPresenter, ResultPresenter.Factory>
	{
		protected override void OnAwake()
		{
			base.OnAwake();

			Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

			// Deactivating before StartScene keeps input off while the scene opens; Effects calls
			// Activate after it plays an effect trigger.
			UnityModule.EventActivator.Instance.Deactivate();

			this.GetPresenter().StartScene();
		}
	}
}

/*
 * Starts the Sticker scene. Multi-touch is turned off at Awake, then Start logs a screen-show
 * event, deactivates input events and starts the presenter's scene, in that order.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	public class Controller : Controller<Controller, StickerPresenter, StickerPresenter.Factory>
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

			UnityModule.EventActivator.Instance.Deactivate();
			this.GetPresenter().StartScene();
		}
	}
}

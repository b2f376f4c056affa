/*
 * Avatar parts are loaded at the awake step, ahead of start, because tutorial Passenger views read
 * them when they start. The start step disables multi-touch, logs a show event for the scene and
 * starts the scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.AttendantTutorial
{
	public class Controller : Controller<Controller, AttendantTutorialPresenter, AttendantTutorialPresenter.Factory>
	{
		protected override void OnAwake()
		{
			base.OnAwake();

			this.GetPresenter<IAvatarPartsPresenter>().LoadAvatarParts();
		}

		protected override void OnStart()
		{
			base.OnStart();

			Input.multiTouchEnabled = false;
			FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
			this.GetPresenter().StartScene();
		}
	}
}

/*
 * Sets up the title scene's root view. On awake it turns off multi-touch. On start it deactivates
 * EventActivator, logs a show event under the presenter's analytics scene name, and then tells the
 * presenter that the scene has started.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.TitleParent
{
	/// <summary>
	/// Titleのルート要素のController
	/// </summary>
	public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
	{
		protected override void OnAwake()
		{
			base.OnAwake();

			// マルチタッチを無効にします
			Input.multiTouchEnabled = false;
		}
		protected override void OnStart()
		{
			base.OnStart();

			EventActivator.Instance.Deactivate();

			// Log
			FirebaseAnalytics.Instance.LogEventShow(
				this.GetPresenter().AnalyticsSceneName
			);

			// Sceneの開始をPresenterへ通知
			this.GetPresenter().StartScene();
		}
	}
}

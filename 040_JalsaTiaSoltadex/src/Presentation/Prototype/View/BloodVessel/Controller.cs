/*
 * Scene controller for the blood vessel prototype: on start it disables multi-touch, signals the
 * event activator, then loads and starts its presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using UnityModule;
using JalsaTia.Soltadex.Presentation.Prototype.Presenter;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.BloodVessel
{
	/// <summary>
	/// 血管ビューコントローラー
	/// </summary>
	public class Controller : Controller<Controller, PrototypeBloodVesselPresenter, PrototypeBloodVesselPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			// マルウチタップ処理によくない気がする
			UnityEngine.Input.multiTouchEnabled = false;

			// シーンロード時のイベントスイッチに通知する
			Singleton<EventActivator>.Instance.Activate();

			// Load must come before Start, because Start starts flows that Load set up.
			var tPresenter = this.GetPresenter<PrototypeBloodVesselPresenter>();
			tPresenter.Load();
			tPresenter.Start();
		}
	}
}

/*
 * Scene controller for the see-off scene, bound to SeeOffPresenter through the generic Controller
 * base. On start it turns off multi-touch, logs a screen view and starts the scene. The extension
 * lets views in this namespace reach its presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.SeeOff
{
	/// <summary>
	/// 見送り用コントローラー
	/// </summary>
	public class Controller : Controller<Controller, SeeOffPresenter, SeeOffPresenter.Factory>
	{
		/// <summary>
		/// Start
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();

			// シーン遷移直後は誤操作防止のためにタッチを無効にする
			Input.multiTouchEnabled = false;

			// 画面ビュー
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(Presenter.AnalyticsSceneName);

			// Called after the screen view is logged, so the analytics event comes before anything
			// the scene start triggers.
			this.GetPresenter().StartScene();
		}
	}

	public static class ViewExtension
	{
		public static SeeOffPresenter GetPresenter(this IView view)
		{
			// The view argument is not used; the presenter always comes from the static
			// Controller.Instance.
			return Controller.Instance.Presenter;
		}
	}
}

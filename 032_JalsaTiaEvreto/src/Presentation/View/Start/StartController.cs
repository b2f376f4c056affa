/*
 * Controller for the start scene, bound to StartPresenter through the generic base. Multi-touch is
 * switched off in OnAwake, before OnStart logs the screen view and starts the scene. ViewExtension
 * gives views in this namespace the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Start
{
	/// <summary>
	/// 開始ページ用コントローラー
	/// </summary>
	public class Controller : Controller<Controller, StartPresenter, StartPresenter.Factory>
	{
		protected override void OnAwake()
		{
			// The base OnAwake runs first, so the touch setting is applied after the base setup.
			base.OnAwake();
			
			// シーン遷移直後は誤操作防止のためにタッチを無効にする
			Input.multiTouchEnabled = false;
		}

		/// <summary>
		/// Start
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			
			// 画面ビュー
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(Presenter.AnalyticsSceneName);

			this.GetPresenter().StartScene();
		}
	}

	public static class ViewExtension
	{
		public static StartPresenter GetPresenter(this IView view)
		{
			// The view argument is ignored; every call returns the presenter of the shared
			// Controller.Instance.
			return Controller.Instance.Presenter;
		}
	}
}

/*
 * Drives the title scene through its TitlePresenter. On awake it turns off multi-touch. On start
 * it logs a screen-show event, deactivates the shared EventActivator, sets up the title
 * advertisement and finally starts the scene. The ad setup registers a banner-tap callback that,
 * on iPhone, goes through a parental gate before the presenter handles the click. ViewExtension
 * gives every IView the Controller singleton's presenter, which is how the title buttons reach it.
 */
using CAFU.Core.DependencyInjection;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter.Scene.ParentalGate;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Belterel.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Belterel.Application;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.View.Title
{
	/// <summary>
	/// タイトル画面のController
	/// </summary>	
	public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
	{
		////////////////////////////////////////////////////////
		//
		//  ライフサイクルメソッド
		//
		////////////////////////////////////////////////////////

		#region ライフサイクルメソッド(CAFU.Core.Route)

		protected override void OnAwake()
		{
			base.OnAwake();
			// This is a global Unity input setting rather than a per-scene one.
			Input.multiTouchEnabled = false; // マルチタッチ無効
		}

		protected override void OnStart()
		{
			base.OnStart();

			var analyticsSceneName = this.GetPresenter().AnalyticsSceneName;
			FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(analyticsSceneName);
			Singleton<EventActivator>.Instance.Deactivate();

			InitializeTitleAdvertisement();

			this.GetPresenter().StartScene();
		}

		#endregion

		////////////////////////////////////////////////////////
		//
		//  非公開メソッド
		//
		////////////////////////////////////////////////////////

		#region 非公開メソッド

		/// <summary>
		/// タイトル広告を初期化する
		/// </summary>
		private void InitializeTitleAdvertisement()
		{
			var pavilionName = FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName();
			var screenName = this.GetPresenter().AnalyticsSceneName;
			// The callback is registered with the title place code, pavilion name and screen name
			// before LoadAdvertise is called, so it is already in place when the ad loads.
			this.GetPresenter().RegisterAdvertiseAction(Constants.PLACE_CODE_TITLE_ADVERTISEMENT, OnTapTitleBanner, pavilionName, screenName);
			this.GetPresenter().LoadAdvertise();
		}

		/// <summary>
		/// 広告バナーをタップした時のイベント
		/// </summary>
		private void OnTapTitleBanner()
		{
			// On iPhone the tap goes through the parental gate, with OnTapBanner as the first
			// callback and an empty action as the second. On other platforms OnTapBanner is called
			// directly.
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) // パレンタルゲート表示
			{
				var pavilionName = FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.GetPavilionName();
				var screenName = this.GetPresenter().AnalyticsSceneName;
				this.GetPresenter()
					.OpenParentalGate(OnTapBanner, 
						()=>{}, pavilionName, screenName);
			}
			else
			{
				OnTapBanner();
			}
		}

		/// <summary>
		/// 広告バナーをタップした時のイベント
		/// </summary>
		private void OnTapBanner()
		{
			this.GetPresenter().OnClickBanner();
		}
		#endregion

	}

	public static class ViewExtension
	{
		////////////////////////////////////////////////////////
		//
		//  拡張メソッド
		//
		////////////////////////////////////////////////////////

		#region 拡張メソッド

		public static TitlePresenter GetPresenter(this IView view)
		{
			// The view argument is ignored, and the result depends only on Controller.Instance, so
			// that instance must already be set.
			return Controller.Instance.Presenter;
		}

		#endregion
	}
}

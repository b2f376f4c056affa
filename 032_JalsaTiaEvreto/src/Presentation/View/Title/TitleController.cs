/*
 * Controller for the title scene, bound to TitlePresenter. OnAwake turns off multi-touch. OnStart
 * deactivates the EventActivator singleton and logs the title screen view. It also re-activates
 * the activator each time the presenter reports the title parent scene unloaded, then sets up and
 * loads the advertisement before starting the scene. Buttons registered with the activator follow
 * this cycle, and ViewExtension lets views in this namespace reach the presenter.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Title
{
	/// <summary>
	/// タイトル用コントローラー
	/// </summary>
	public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
	{
        #region MonoBehaviour Events

        protected override void OnAwake()
        {
            base.OnAwake();

            // シーン遷移直後は誤操作防止のためにタッチを無効にする
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            // The screen view here is logged with the fixed name title, not
            // Presenter.AnalyticsSceneName.
            base.OnStart();

            // タイトルボタンの初期化
            Singleton<EventActivator>.Instance.Deactivate();

            // 画面ビュー
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("title");

            // タイトル親ページを開く処理を通知
          this.GetPresenter().OnUnloadTitleParentSceneAsObservable()
              .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
              .AddTo(this);

            // The activator subscription and the ad setup both come before StartScene, so they are
            // in place when the scene starts.
            InitializeAdvertisement();

            this.GetPresenter().StartScene();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 広告情報を初期化
        /// </summary>
        private void InitializeAdvertisement()
        {
          // The ad action is registered before LoadAdvertise runs. It uses the presenter's
          // AdvertisementId as the place code, the pavilion name from analytics and the scene name
          // as the trigger. The banner click callback does nothing.
          this.GetPresenter().RegisterAdvertiseAction(
            placeCode: this.GetPresenter().AdvertisementId,
            onBannerClick: () =>
            {
                // 処理は特にないので何も実行しない
            },
            pavilionName: FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(),
            triggerName: this.GetPresenter().AnalyticsSceneName
          );

          // 広告情報を読み込む
          this.GetPresenter().LoadAdvertise();
        }
        #endregion
    }

    public static class ViewExtension
	{
		public static TitlePresenter GetPresenter(this IView view)
		{
			// The view argument is ignored; every call returns the presenter of the shared
			// Controller.Instance.
			return Controller.Instance.Presenter;
		}
	}
}

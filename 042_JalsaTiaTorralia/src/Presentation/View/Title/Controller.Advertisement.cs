/*
 * Start-up half of the title controller. It logs the screen view, deactivates the shared event
 * activator and registers click actions for the banner and movie banner placements. It then asks
 * the presenter to load both advertisements and finally starts the scene. Banner clicks pass
 * through a parental gate on Android and run directly on other platforms.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.LifeCycle;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Presentation.Presenter;
using UnityModule;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// おはなしタイトルへの遷移・移動動画広告
  /// </summary>
  public partial class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
  {
    protected override void OnStart()
    {
      base.OnStart();

      // 画面表示ロギングイベント送信
      FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

      //分析トリガーが２回はいるので１回通常ボタンいれる
      Singleton<EventActivator>.Instance.Deactivate();

      // 広告関連初期化
      this.InitializeAdvertisement();
      this.InitializeMovieAdvertisement();

      // 広告読み込み開始
      this.GetPresenter().LoadAdvertise();
      // Loading is requested only after both click actions have been registered above.
      this.GetPresenter().LoadMovieAdvertise();

      this.GetPresenter().StartScene();
    }

    #region Advertisement Initialize / バナー広告関連初期化
    /// <summary>
    /// バナー広告の初期化
    /// </summary>
    private void InitializeAdvertisement()
    {
      // The placement code is the enum member's name, torralia_title; the pavilion name and
      // "title" are passed along with it.
      this.GetPresenter().RegisterAdvertiseAction(AdvertisePlaceCode.torralia_title.ToString(), () =>
      {
        this.PerformBannerClick("title", this.GetPresenter().OnClickBanner);
      }, FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(), "title");
    }

    private void InitializeMovieAdvertisement()
    {
      this.GetPresenter().RegisterMovieAdvertiseAction(AdvertisePlaceCode.torralia_title_movie.ToString(), () =>
      {
        this.PerformBannerClick("title_movie", this.GetPresenter().OnClickMovieBanner);
      }, FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(), "title_movie");
    }

    /// <summary>
    /// triggerName reaches the parental gate only on Android; on other platforms it is not used.
    /// </summary>
    private void PerformBannerClick(string triggerName, System.Action bannerClickAction)
    {
      // For example, tapping the title banner on Android opens the gate with trigger "title",
      // while on other platforms OnClickBanner runs at once.
      if (UnityEngine.Application.platform == RuntimePlatform.Android)
      {
        //AndroidはOpenするだけ
        TitlePresenter presenter = this.GetPresenter();
        presenter.OpenParentalGate(bannerClickAction, () => { }, FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(), triggerName);
      }
      else
      {
        //他は通常通り
        bannerClickAction.Invoke();
      }
    }
    #endregion
  }
}

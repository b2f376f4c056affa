/*
 * Sets up the title scene in this order: single-touch input, event activation, the main BGM, the
 * presenter's deferred load, and then registration and loading of the title advertisement.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Title
{
  /// <summary>
  /// タイトルのコントローラー
  /// </summary>
  public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
  {
    protected override void OnStart()
    {
      base.OnStart();

      // With multi-touch off, only one touch is reported at a time.
      Input.multiTouchEnabled = false;
      Singleton<EventActivator>.Instance.Activate();
      // メインBGMを鳴らす
      this.GetPresenter<IMusicPresenter<MusicName>>()
        .PlayMusic(MusicName.Main);

      var presenter = this.GetPresenter<TitlePresenter>();

      //今まで、各プレゼンターのLoadメソッドで行っていた初期化処理を
      //View.OnStart()終了後にまとめて実行するローダを呼び出す
      presenter.Load();

      LoadAd();
    }

    private void LoadAd()
    {
      var presenter = this.GetPresenter<TitlePresenter>();

      // Registers the "soltadex_title" advertisement with a no-op action, the pavilion name from
      // the analytics utility and the scene name, before LoadAdvertise is called. AdvertiseIcon
      // listens on the same presenter interface for banner models.
      this.GetPresenter<ITitleAdvertiseLoadablePresenter>()
        .RegisterAdvertiseAction("soltadex_title", () => {}, FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.GetPavilionName(), presenter.AnalyticsSceneName);

      this.GetPresenter<ITitleAdvertiseLoadablePresenter>()
        .LoadAdvertise();
    }
  }
}

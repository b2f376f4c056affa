/*
 * Scene controller for the Stamp screen. On awake it turns off multi-touch for the whole app, and
 * on start it logs a screen-view event under the presenter's scene name before asking the
 * presenter to start the scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torralia.Presentation.View.Stamp
{
  public class Controller : Controller<Controller, StampPresenter, StampPresenter.Factory>
  {
    protected override void OnAwake()
    {
      base.OnAwake();

      // マルチタッチを無効化
      Input.multiTouchEnabled = false;
    }
    protected override void OnStart()
    {
      base.OnStart();

      // 画面表示ロギングイベント送信
      FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

      this.GetPresenter().StartScene();
    }
  }
}

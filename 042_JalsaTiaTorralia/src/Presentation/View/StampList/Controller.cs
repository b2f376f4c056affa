/*
 * Scene controller for the stamp list screen. Awake disables multi-touch globally, and start logs
 * a screen-view event under the presenter's scene name before the presenter starts the scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torralia.Presentation.View.StampList
{
  public class Controller : Controller<Controller, StampListPresenter, StampListPresenter.Factory>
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

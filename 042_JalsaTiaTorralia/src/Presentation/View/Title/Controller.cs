/*
 * Awake half of the partial title controller, which turns off multi-touch globally; OnStart is
 * defined in Controller.Advertisement.cs.
 */
using UnityEngine;
using UnityModule;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// おはなしタイトル画面
  /// </summary>
  public partial class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
  {
    protected override void OnAwake()
    {
      base.OnAwake();

      // マルチタッチを無効化
      Input.multiTouchEnabled = false;
    }
  }
}

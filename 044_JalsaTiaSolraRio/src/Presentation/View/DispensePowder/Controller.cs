/*
 * Scene controller for powder dispensing. On awake it disables multi-touch, and on start it logs a
 * show event and starts the scene through the presenter. ViewExtension hands views here the powder
 * presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowder
{
  public class Controller : Controller<Controller, DispensePowderPresenter, DispensePowderPresenter.Factory>
  {
    protected override void OnAwake()
    {
      base.OnAwake();
      Input.multiTouchEnabled = false;
    }

    protected override void OnStart()
    {
      base.OnStart();
      FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
      this.GetPresenter().StartScene();
    }
  }

  public static class ViewExtension
  {
    /// <summary>
    /// Returns the controller singleton's presenter for any view passed in.
    /// </summary>
    public static DispensePowderPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
    {
      return Controller<Controller, DispensePowderPresenter, DispensePowderPresenter.Factory>.Instance.Presenter;
    }
  }
}

/*
 * Scene controller for ointment dispensing. On awake it turns off multi-touch so input handles one
 * touch at a time. On start it logs a show event under the presenter's scene name, starts the
 * scene, then deactivates the EventActivator singleton. ViewExtension gives views in this
 * namespace the controller's presenter.
 */
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolraRio.Presentation.View.DispenseOintment
{
  public class Controller : Controller<Controller, DispenseOintmentPresenter, DispenseOintmentPresenter.Factory>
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
      Singleton<EventActivator>.Instance.Deactivate();
    }
  }

  public static class ViewExtension
  {
    /// <summary>
    /// Ignores its argument. Any IView receives the same presenter, taken from the controller's
    /// static Instance.
    /// </summary>
    public static DispenseOintmentPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
    {
      return Controller<Controller, DispenseOintmentPresenter, DispenseOintmentPresenter.Factory>.Instance.Presenter;
    }
  }
}

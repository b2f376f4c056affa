/*
 * Scene controller for the ointment finish scene. On awake it disables multi-touch. On start it
 * logs a show event, starts the scene through the presenter, then deactivates the EventActivator
 * singleton. ViewExtension gives this namespace's buttons the finish presenter.
 */
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.SolraRio.Presentation.View.DispenseOintmentFinish
{
  public class Controller : Controller<Controller, DispenseOintmentFinishPresenter, DispenseOintmentFinishPresenter.Factory>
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
    /// The argument is unused. Every view gets the presenter held by the controller's static
    /// Instance.
    /// </summary>
    public static DispenseOintmentFinishPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
    {
      return Controller<Controller, DispenseOintmentFinishPresenter, DispenseOintmentFinishPresenter.Factory>.Instance.Presenter;
    }
  }
}

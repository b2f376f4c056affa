using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
  /// <summary>
  /// Controller.
  /// </summary>
  public class Controller : Controller< Controller, MenuPresenter, MenuPresenter.Factory >
  {
    #region MonoBehaviour

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void OnAwake ()
    {
      base.OnAwake ();

      // Disable multi touch
      Input.multiTouchEnabled = false;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void OnStart ()
    {
      base.OnStart ();
      // for Analytics ( event time  ) 
      FirebaseAnalytics< FirebaseAnalytics >.Instance.LogEventShow ( this.GetPresenter().AnalyticsSceneName );

      // Activates the handlers that buttons register in their own Start.
      EventActivator.Instance.Activate ();
      
      this.GetPresenter ().StartScene ();
    }

    #endregion
  }
}

using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.View.Result
{
  /// <summary>
  /// Controller.
  /// </summary>
  public class Controller : Controller< Controller, ResultPresenter, ResultPresenter.Factory >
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

      // Result has no event activation step, unlike the menu and stage screens.
      this.GetPresenter ().StartScene ();
    }

    #endregion
  }
}

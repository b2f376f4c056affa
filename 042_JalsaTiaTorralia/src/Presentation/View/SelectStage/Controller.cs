/*
 * Runs the stage selection scene. On awake it turns off multi-touch. On start it logs the scene
 * show event, activates the EventActivator, registers and loads the banner advertisement, and then
 * starts the scene through the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.SelectStage
{
  /// <summary>
  /// Controller.
  /// </summary>
  public class Controller : Controller< Controller, SelectStagePresenter, SelectStagePresenter.Factory >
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
      // for Analytics ( event time )
      FirebaseAnalytics< FirebaseAnalytics >.Instance.LogEventShow ( this.GetPresenter().AnalyticsSceneName );

      EventActivator.Instance.Activate ();
      InitializeAdvertisement ();
      this.GetPresenter().StartScene();
    }
    #endregion

    #region Private
    
    /// <summary>
    /// Registers the banner click action under the "torralia_select_stage" key with the pavilion
    /// name and "select_stage", then asks for the advertisement to load. On an iPhone player the
    /// click first opens the parental gate, passing OnClickBanner and an empty action as its
    /// callbacks; on other platforms OnClickBanner runs directly.
    /// </summary>
    private void InitializeAdvertisement()
    {
      this.GetPresenter().RegisterAdvertiseAction("torralia_select_stage", ()=> 
      {
        if ( UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer )
        {
          // if iOS : parental gate Navigate related page. Because this is external link.
          this.GetPresenter().OpenParentalGate(this.GetPresenter().OnClickBanner, ()=> {}, FirebaseAnalytics< FirebaseAnalytics >.Instance.GetPavilionName() , "select_stage");
        }
        else
        {
          this.GetPresenter().OnClickBanner();
        }
      }, FirebaseAnalytics< FirebaseAnalytics >.Instance.GetPavilionName() , "select_stage");

      this.GetPresenter().LoadAdvertise();
    }
    #endregion
  }
}

/*
 * Drives the wrap scene's startup. On start it logs a show event, turns events off and opens the
 * tutorial. When the tutorial unloads it plays the Wrap Start timeline. When the start band ends
 * it turns events back on and starts the game.
 */
using UniRx;
using UnityModule;
using CAFU.Core.Presentation.View;
using CAFU.Stopwatch;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Utility;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {

  public class Controller : Controller<Controller, WrapPresenter, WrapPresenter.Factory> {

    protected override void OnStart() {
      base.OnStart();

      FirebaseAnalytics.Instance.LogEventShow( "wrap" );

      Singleton<EventActivator>.Instance.Deactivate();

      // Both subscriptions are made before OpenTutorial is called at the end of OnStart.
      Presenter.OnUnloadTutorialAsObservable().Subscribe( _ => {
        Presenter.GetPlayableDirector<TimelineName.Wrap, TimelineEntity.Wrap>( TimelineName.Wrap.Start ).Play();
      } ).AddTo( this );

      Presenter.OnEndStartBandAsObservable().Subscribe( _ => {
        Singleton<EventActivator>.Instance.Activate();
        this.GetPresenter().StartGame();
      } ).AddTo( this );

      this.GetPresenter().OpenTutorial();
    }
  }

  public static class ViewExtention {

    /// <summary>
    /// The view argument is ignored, so every view gets Controller.Instance's presenter. It can
    /// only be used once the controller instance exists.
    /// </summary>
    public static WrapPresenter GetPresenter( this IView view ) {
      return Controller.Instance.Presenter;
    }
  }
}

/*
 * A pause button for the wrap scene. A pointer press, or Escape while the image is a raycast
 * target, no dialog is open and the game has started, logs a tap event and calls Pause. Both
 * inputs are throttled. Pause sets the open flag, pauses through the presenter and opens a confirm
 * dialog whose menu callback calls GoBackToMenu. It also turns events off until the presenter
 * reports the dialog as shown. Unloading the common dialog scene clears the flag, so Escape works
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Assertions;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityModule;
using CAFU.Core;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Stopwatch;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Utility;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {

  [RequireComponent( typeof( Image ) )]
  public class ButtonPause : UIBehaviour, IButtonView {

    const string DialogTitle = "かくにん";
    const string DialogBody = "ゲームをやめる？";
    const string DialogButtonLabelMenu = "やめる";
    const string DialogButtonLabelContinue = "つづける";

    /// <summary>
    /// The ThrottleFirst window for both inputs: only the first press in each one-second span gets
    /// through.
    /// </summary>
    const float DurationSecondsActiveButton = 1f;

    Image Image { get; set; }

    /// <summary>
    /// Set in Pause and cleared only by the dialog-scene unload handler, so Escape cannot open a
    /// second dialog over the first.
    /// </summary>
    bool DialogOpened { get; set; } = false;

    protected override void Start() {
      base.Start();

      Image = GetComponent<Image>();
      this.RegisterEventActivationHandler( true );

      this.OnPointerDownAsObservable().ThrottleFirst( System.TimeSpan.FromSeconds( DurationSecondsActiveButton ) ).Do( _ => {
        this.TapAsObservable().Take( 1 );
      } ).Subscribe( __ => {
        FirebaseAnalytics.Instance.LogEventTap( "wrap", "pause" );
        Pause();
      } ).AddTo( this );

      // Escape is logged under its own event name, pause_android. Apart from that it takes the
      // same Pause path as a tap.
      this.OnKeyDownAsObservable( KeyCode.Escape ).Where( _ => Image.raycastTarget ).Where( _ => !DialogOpened ).Where( _ => this.GetPresenter().GameStarted ).ThrottleFirst( System.TimeSpan.FromSeconds( DurationSecondsActiveButton ) ).Do( _ => {
        this.TapAsObservable().Take( 1 );
      } ).Subscribe( __ => {
        FirebaseAnalytics.Instance.LogEventTap( "wrap", "pause_android" );
        Pause();
      } ).AddTo( this );

      this.GetPresenter().OnUnloadCommonDialogSceneAsObservable().Subscribe( _ => {
        DialogOpened = false;
      } ).AddTo( this );
    }

    void Pause() {
      DialogOpened = true;

      this.GetPresenter().Pause();

      this.GetPresenter().OpenDialog( DialogTitle, DialogBody, DialogButtonLabelMenu, DialogButtonLabelContinue, () => {
        this.GetPresenter().GoBackToMenu();
        return false;
      }, () => true, () => {
        // Once this callback runs, it waits for the dialog presenter registered as Common_Dialog
        // to hide, then turns events back on before resuming the game.
        PresenterContainer.Instance.GetPresenter<DialogPresenter>( "Common_Dialog" ).OnHiddenAsObservable().Subscribe( __ => {
          Singleton<EventActivator>.Instance.Activate();
          this.GetPresenter().Resume();
        } ).AddTo( this );
      }, true,
FirebaseAnalytics.Instance.GetPavilionName(), "wrap");

      Singleton<EventActivator>.Instance.Deactivate();

      // The stream starts as Disposable.Empty so the closure has a variable to capture.
      // EveryUpdate first fires on a later frame, after the real subscription has been assigned,
      // so the handler can dispose of itself.
      System.IDisposable checkDialocOpenStream = Disposable.Empty;
      checkDialocOpenStream = Observable.EveryUpdate().Subscribe( _ => {
        if( this.GetPresenter().HasDialogShown() ) {
          Singleton<EventActivator>.Instance.Activate();
          checkDialocOpenStream.Dispose();
        }
      } ).AddTo( this );
    }
  }
}

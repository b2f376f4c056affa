/*
 * Shows the menu's stamp button: at Start it takes its sprite from the presenter, registers with
 * the event activator and starts listening for presses. The first completed tap hands control to
 * the presenter's OnTapButtonStamp.
 */
using JalsaTia.Common.Button.Domain.UseCase;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
  /// <summary>
  /// Button stamp.
  /// </summary>
  [RequireComponent ( typeof ( Image ) )]
  public class ButtonStamp : UIBehaviour, IButtonView, IView
  {
    #region MonoBehaviour

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start ()
    {
      base.Start ();

      Initialize ();

      // Register activate Actions for UnityModule.EventActivator
      this.RegisterEventActivationHandler ( true );

      StartObservingOnPointerDown ();
    }

    #endregion

    #region Private
    
    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void Initialize ()
    {
      GetComponent< Image >().sprite = this.GetPresenter ().GetButtonStampSprite ();
    }

    /// <summary>
    /// Every press turns off the presenter's back button before the tap is awaited. The first
    /// completed tap calls OnTapButtonStamp, and the trailing Take(1) then ends the stream, so
    /// later presses neither tap again nor touch the back flag.
    /// </summary>
    private void StartObservingOnPointerDown ()
    {
      this.OnPointerDownAsObservable()
          .Do( _ => this.GetPresenter().ButtonBackEnabled = false )
          .SelectMany( _ => JalsaTia.Common.Button.Presentation.View.ButtonViewExtension.TapAsObservable( this, true, true ).Take( 1 ) )
          .Take ( 1 )
          .Subscribe ( _ => this.GetPresenter ().OnTapButtonStamp () )
          .AddTo ( this );
    }
    #endregion
  }
}

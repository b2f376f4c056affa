/*
 * Drives one stage button on the select screen. At Start it asks the presenter whether its
 * inspector-set stage is unlocked and sets the matching animator state. Presses then either start
 * that stage once a tap completes, or play a refusal animation when the stage is locked, both only
 * while ButtonStageEnabled is on.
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

namespace JalsaTia.Torralia.Presentation.View.SelectStage
{
  /// <summary>
  /// Button stage.
  /// </summary>
  [RequireComponent ( typeof ( Animator ) )]
  public class ButtonStage : UIBehaviour, IButtonView, IView
  {
    #region Fields

    /// <summary>
    /// Stage number set in the inspector; passed to IsStageUnlocked and OnTapStage.
    /// </summary>
    [ SerializeField ] private int stage;
    
    #endregion
    
    #region Private field
    
    private bool Unlocked;
    
    #endregion
    
    #region Private Property

    private int Stage
    {
      get
      {
        return stage;
      }
    }
    
    #endregion
    
    #region MonoBehaviour

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start ()
    {
      base.Start ();

      Initialize ();
      
      StartObservingOnPointerDown ();
    }

    #endregion

    #region Private

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void Initialize ()
    {
      Unlocked = this.GetPresenter ().IsStageUnlocked ( Stage );

      this.GetAnimator ().SetTrigger ( Unlocked ? "Unlocked" : "Locked" );
    }

    /// <summary>
    /// Here Take(1) sits before the tap wait, unlike in the menu game button. Only the first press
    /// that passes the filter is used, and OnTapStage runs once that press's tap completes; later
    /// presses on this stream are ignored.
    /// </summary>
    private void StartObservingOnPointerDown ()
    {
      // StageButtonを押下したら、そのステージを開始する
      this.OnPointerDownAsObservable()
          .Where ( _ => this.GetPresenter().ButtonStageEnabled && Unlocked )
          .Take ( 1 )
          .SelectMany( _ => JalsaTia.Common.Button.Presentation.View.ButtonViewExtension.TapAsObservable( this, true, true ).Take(1) )
          .Subscribe( _ => this.GetPresenter().OnTapStage( Stage ) )
          .AddTo ( this );

      this.OnPointerDownAsObservable ()
          .Where ( _ => this.GetPresenter ().ButtonStageEnabled && ! Unlocked )
          .Subscribe ( _ => this.GetAnimator ().SetTrigger ( "PumpWithSoundNG" ) )
          .AddTo ( this );

    }
    #endregion
  }
}

/*
 * Drives a menu button for one game level and difficulty pair. The model arrives through Inject.
 * At Start the button asks the presenter whether that pair is unlocked, sets the matching animator
 * state and applies the model's sprite. It then listens for presses: an unlocked button starts its
 * game on a completed tap, and a locked one plays a refusal animation, both only while the
 * presenter's ButtonGameEnabled flag is on.
 */
using JalsaTia.Common.Button.Domain.UseCase;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Domain.Model;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using System;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
  /// <summary>
  /// Button games.
  /// </summary>
  [RequireComponent ( typeof ( Image ) )]
  public class ButtonGame : UIBehaviour, IButtonView, IInjectableView< IButtonGameModel >
  {
    #region Private field
    
    /// <summary>
    /// Set once in Initialize, and both press streams read this cached value, so an unlock that
    /// happens after Start is not seen by this button.
    /// </summary>
    private bool Unlocked;
    
    #endregion
    
    #region Private Property
    
    /// <summary>
    /// Set only through Inject and must be in place before Start, because Initialize and both level
    /// properties dereference it.
    /// </summary>
    private IButtonGameModel ButtonGameModel
    {
      get;
      set;
    }
    
    private JalsaTia.Torralia.Application.Enumerate.GameLevel GameLevel
    {
      get
      {
        return ButtonGameModel.GameLevel;
      }
    }
    
    private int DifficultyLevel
    {
      get
      {
        return ButtonGameModel.DifficultyLevel;
      }
    }
    
    #endregion
    
    #region Public method

    public void Inject ( IButtonGameModel model )
    {
      ButtonGameModel = model;
    }
    
    #endregion
    
    #region MonoBehaviour

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start ()
    {
      base.Start ();

      // Register activate Actions for UnityModule.EventActivator
      this.RegisterEventActivationHandler ( true );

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
      Unlocked = this.GetPresenter ().IsGameUnlocked ( GameLevel, DifficultyLevel );
      
      // The trigger is chosen from the cached flag: an unlocked button gets "Unlocked" and a
      // locked one gets "Locked".
      this.GetAnimator ().SetTrigger ( Unlocked ? "Unlocked" : "Locked" );
      GetComponent< Image >().sprite = ButtonGameModel.ButtonSprite;
    }

    /// <summary>
    /// In the first stream, the outer Take(1) ends everything after the first completed tap, so
    /// StartGame runs at most once per button. The second stream has no Take, so a locked button
    /// plays "PumpWithSoundNG" on every press while the flag is on.
    /// </summary>
    private void StartObservingOnPointerDown ()
    {
      // ボタンを押下したら、そのゲームを開始する
      this.OnPointerDownAsObservable ()
        .Where ( _ => this.GetPresenter ().ButtonGameEnabled && Unlocked )
        .SelectMany ( _ => JalsaTia.Common.Button.Presentation.View.ButtonViewExtension.TapAsObservable ( this, true, true ).Take(1) )
        .Take ( 1 )
        .Subscribe ( _ => this.GetPresenter ().StartGame ( GameLevel, DifficultyLevel ) )
        .AddTo ( this );
      
      this.OnPointerDownAsObservable ()
          .Where ( _ => this.GetPresenter ().ButtonGameEnabled && ! Unlocked )
          .Subscribe ( _ => this.GetAnimator ().SetTrigger ( "PumpWithSoundNG" ) )
          .AddTo ( this );
    }
    #endregion
  }
}

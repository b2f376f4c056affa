/*
 * Drives a game button on the stamp screen, built from an injected model like the menu game
 * button. At Start it checks the unlock state, sets the animator trigger and the model's sprite,
 * and fetches a stamp area voice clip. An unlocked press disables the presenter's back and game
 * buttons, waits for a tap, plays the clip and calls OnTapButtonGame.
 */
using JalsaTia.Common.Button.Domain.UseCase;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using JalsaTia.Torralia.Domain.Model;
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torralia.Presentation.View.Stamp
{
  /// <summary>
  /// Button game.
  /// </summary>
  [RequireComponent ( typeof ( AudioSource ), typeof ( Image ) )]
  public class ButtonGame : UIBehaviour, IButtonView, IInjectableView< IButtonGameModel >
  {
    #region Private field
    
    /// <summary>
    /// Cached once in Initialize and read by both press streams.
    /// </summary>
    private bool Unlocked;
    
    #endregion
    
    #region Private Property
    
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
      
      this.GetAnimator ().SetTrigger ( Unlocked ? "Unlocked" : "Locked" );
      GetComponent< Image >().sprite = ButtonGameModel.ButtonSprite;
    }

    private void StartObservingOnPointerDown ()
    {
      // The clip is fetched once here rather than on each press, and it uses the model, so Inject
      // must have run first.
      var clip = this.GetPresenter().GetStampAreaVoice ( GameLevel, DifficultyLevel );
      
      // A passing press sets ButtonGameEnabled to false before the tap wait, so this and other
      // instances of this button stop passing the filter unless the presenter turns the flag back
      // on. There is no outer Take(1). TapAsObservable gets false as its third argument here,
      // where the menu buttons pass true.
      this.OnPointerDownAsObservable ()
          .Where ( _ => Unlocked && this.GetPresenter ().ButtonGameEnabled)
          .Do ( _ => this.GetPresenter().ButtonBackEnabled = false )
          .Do ( _ => this.GetPresenter().ButtonGameEnabled = false )
          .SelectMany ( _ => JalsaTia.Common.Button.Presentation.View.ButtonViewExtension.TapAsObservable ( this, true, false ).Take ( 1 ) )
          .Do ( _ => GetComponent< AudioSource >().PlayOneShot ( clip ) )
          .Subscribe ( _ => this.GetPresenter ().OnTapButtonGame ( GameLevel, DifficultyLevel ) )
          .AddTo ( this );
      
      // Unlike the menu version, this stream does not check ButtonGameEnabled, so a locked button
      // plays "PumpWithSoundNG" on every press.
      this.OnPointerDownAsObservable ()
          .Where ( _ => ! Unlocked )
          .Subscribe ( _ => this.GetAnimator ().SetTrigger ( "PumpWithSoundNG" ) )
          .AddTo ( this );
    }
    #endregion
  }
}

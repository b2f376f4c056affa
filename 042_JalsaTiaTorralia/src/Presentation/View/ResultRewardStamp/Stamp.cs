/*
 * Shows one slot of the stamp card on the reward screen. At Start the slot compares its inspector
 * index with the presenter's stamp count minus one. Earlier slots are shown at once, the matching
 * slot stays hidden until the presenter's get-stamp signal plays its animation, and later slots
 * stay hidden. A voice chain plays the get-stamp voice, then the optional next-stamp voice, and
 * then reports OnStampAnimationFinished with this index.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.ResultRewardStamp
{
  /// <summary>
  /// Stamp.
  /// </summary>
  [RequireComponent ( typeof ( Animator ), typeof ( AudioSource ), typeof ( Image ) )]
  public class Stamp : UIBehaviour, IView
  {
    #region Fields

    [ SerializeField ] private int index;
    [ SerializeField ] private AudioSource getStampVoice;
    [ SerializeField ] private AudioSource nextStampVoice;
    
    #endregion
    
    #region Properties

    private int Index
    {
      get
      {
        return index;
      }
    }

    private AudioSource GetStampVoice
    {
      get
      {
        return getStampVoice;
      }
    }

    private AudioSource NextStampVoice
    {
      get
      {
        return nextStampVoice;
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
    }

    #endregion

    #region Private

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void Initialize ()
    {
      var image = GetComponent< Image > ();
      // For example, a count of 3 gives amount 2: slots 0 and 1 are shown, slot 2 waits for the
      // signal, and slots 3 and up stay hidden. A count of 0 gives -1, so no slot is shown or
      // waits.
      var amount = this.GetPresenter ().GetStampCount () - 1;
      
      image.enabled = Index < amount;
      image.sprite = this.GetPresenter().GetStampSprite ( Index);
      
      if ( Index == amount )
      {
        StartObservingOnGetStamp ();
      }
    }

    /// <summary>
    /// Take(1) plays the animation once, even if the signal fires again.
    /// </summary>
    private void StartObservingOnGetStamp ()
    {
      // スタンプがゲットされたらアニメーションを開始する
      this.GetPresenter ().OnGetStampAsObservable ()
          .Take ( 1 )
          .Subscribe ( _ =>
          {
            PerformGetStampAnimation ();
          } )
          .AddTo ( this );
    }

    private void PerformGetStampAnimation ()
    {
      GetComponent< Animator >().SetTrigger ( "Stamp" );
      GetComponent< Image > ().enabled = true;
    }

    /// <summary>
    /// Raises the get stamp voice event
    /// </summary>
    private void OnGetStampVoice ()
    {
      // The next voice is scheduled at the get-stamp clip length plus 0.4 s, so a 1.6 s clip
      // starts it after 2.0 s. The timer is created before Play and is disposed along with this
      // object.
      Observable.Timer ( TimeSpan.FromSeconds ( GetStampVoice.clip.length + 0.4f ) )
          .Take ( 1 )
          .Subscribe ( _ =>
          {
            PlayNextStampVoice ();
          } )
          .AddTo ( this );
      
      GetStampVoice.Play ();
    }

    private void PlayNextStampVoice ()
    {
      // Without a next-stamp voice assigned, the finish is reported immediately rather than after
      // a clip.
      if (NextStampVoice)
      {
        Observable.Timer ( TimeSpan.FromSeconds ( NextStampVoice.clip.length ) )
          .Take ( 1 )
          .Subscribe ( _ =>
          {
            this.GetPresenter ().OnStampAnimationFinished ( Index );
          } )
          .AddTo ( this );
        
        NextStampVoice.Play ();
      }
      else
      {
        this.GetPresenter ().OnStampAnimationFinished ( Index );
      }
    }

    #endregion
  }
}

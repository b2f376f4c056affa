/*
 * Animates and voices the mother character after each wrap attempt. It fires Clear on success, or
 * in round 5; otherwise it fires Incorrect1 or Incorrect2. After 0.3 s it plays a support voice on
 * success or a fight voice on failure.
 */
using UnityEngine;
using UniRx;
using CAFU.Core.Presentation.View;
using System;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {
  [RequireComponent( typeof( Animator ) )]
  [RequireComponent( typeof( AudioSource ) )]
  public class Mother : MonoBehaviour, IView {

    Animator Animator { get; set; }

    AudioSource AudioSource { get; set; }

    void Start() {
      Animator = GetComponent<Animator>();
      AudioSource = GetComponent<AudioSource>();

      this.GetPresenter().OnWrappedAsObservable().Subscribe( success => {
        // The integer Random.Range(1, 3) returns 1 or 2. In round 5, Clear shows even on failure,
        // but the fight voice still plays.
        Animator.SetTrigger( success || this.GetPresenter().GetCurrentRoundModel().Round == 5 ? "Clear" : "Incorrect" + UnityEngine.Random.Range( 1, 3 ).ToString() );

        Observable.Timer( TimeSpan.FromSeconds( 0.3f ) ).Subscribe( _ => {
          if( success ) {
            AudioSource.PlayOneShot( this.GetPresenter().GetMotherSupportVoice() );
          } else {
            AudioSource.PlayOneShot( this.GetPresenter().GetMotherFightVoice() );
          }
        } ).AddTo( this );
      } ).AddTo( this );
    }
  }
}

/*
 * A panel announcing how many dishes remain. It starts inactive. On each round change it
 * activates, shows the remaining count as a number sprite, hides the dishes already used, fires
 * Show and plays a matching voice. When wrapping starts it fires Hide.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using CAFU.Core;
using CAFU.Core.Presentation.View;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {

  [RequireComponent( typeof( Animator ) )]
  [RequireComponent( typeof( AudioSource ) )]
  public class RemainDishesPanel : MonoBehaviour, IView {

    [SerializeField]
    Sprite[] numberSprites;

    [SerializeField]
    Image remainCount;

    [SerializeField]
    Image[] dishes;

    [SerializeField]
    AudioClip[] remainVoices;

    public Sprite[] NumberSprites => numberSprites;

    public Image RemainCount => remainCount;

    public Image[] Dishes => dishes;

    public AudioClip[] RemainVoices => remainVoices;

    public Animator Animator { get; set; }

    AudioSource AudioSource { get; set; }

    void Start() {
      gameObject.SetActive( false );
      Animator = GetComponent<Animator>();
      AudioSource = GetComponent<AudioSource> ();

      this.GetPresenter().OnRoundJustChangedAsObservable().Subscribe( _ => {
        Show( this.GetPresenter().GetCurrentRoundModel().Round );
      } ).AddTo( this );

      this.GetPresenter().OnStartWrapInAsObservable().Subscribe( _ => {
        Hide();
      } ).AddTo( this );
    }

    void Show( int round ) {
      gameObject.SetActive( true );
      // The remaining count is the dish count minus the round. With 5 dishes in round 2, it shows
      // 3.
      SetRemainCount( Dishes.Length - round );
      for( int i = 0; i < Dishes.Length; i++ ) {
        // Dish i stays visible only when i ≥ round, so dishes before the current round are hidden.
        Dishes[i].gameObject.SetActive( i >= round );
      }
      Animator.SetTrigger( "Show" );
      // The voice index is 5 − round: round 1 plays clip 4, and round 5 plays clip 0.
      AudioSource.PlayOneShot( RemainVoices[5 - round] );
    }

    void Hide() {
      Animator.SetTrigger( "Hide" );
    }

    void SetRemainCount( int count ) {
      // Number sprites are indexed from count 1: numberSprites[0] shows 1.
      RemainCount.sprite = NumberSprites[count - 1];
    }
  }
}

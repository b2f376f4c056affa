/*
 * Each time the object is enabled, plays one praise clip picked at random from goodVoices.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {

  [RequireComponent( typeof( AudioSource ) )]
  public class GoodVoice : MonoBehaviour, IView {

    [SerializeField]
    AudioClip[] goodVoices;

    public AudioClip[] GoodVoices => goodVoices;

    AudioSource AudioSource { get; set; }
    
    void OnEnable() {
      AudioSource = GetComponent<AudioSource>();
      // The integer Random.Range excludes its upper bound, so any index from 0 to length − 1 can
      // be picked.
      AudioSource.clip = GoodVoices[Random.Range( 0, goodVoices.Length )];
      AudioSource.Play();
    }
  }
}

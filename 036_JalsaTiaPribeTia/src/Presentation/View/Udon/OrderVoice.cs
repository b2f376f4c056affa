/*
 * Plays a supplied voice clip on the assigned AudioSource; Play restarts that source with the new
 * clip.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class OrderVoice : MonoBehaviour, IView
    {
        [SerializeField]
        private AudioSource audioSource = default;

        private AudioSource AudioSource => audioSource;
        
        public void PlayOrderVoice(AudioClip clip)
        {
            AudioSource.clip = clip;
            AudioSource.Play();
        }
    }
}

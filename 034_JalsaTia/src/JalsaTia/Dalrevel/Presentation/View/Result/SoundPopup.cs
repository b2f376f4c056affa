/*
 * Each time this object is enabled, one clip is picked at random from the serialized voice list.
 * It is played through the object's AudioSource.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using ExtraLinq;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class SoundPopup : UIBehaviour, IButtonView
    {
        [SerializeField]
        private List<AudioClip> voiceList;
        private List<AudioClip> VoiceList {
            get {
                return this.voiceList;
            }
        }
        /// <summary>
        /// This uses OnEnable rather than Start, so every re-activation plays a new pick, not just
        /// the first activation.
        /// </summary>
        protected override void OnEnable()
        {
            GetComponent<AudioSource>().clip = VoiceList.Random();
            GetComponent<AudioSource>().Play();
        }
    }
}

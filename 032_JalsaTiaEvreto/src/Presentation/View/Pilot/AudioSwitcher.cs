/*
 * Plays whatever clip was assigned to Clip through the AudioSource on the same object; the clip
 * can be set but not read from outside.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Evreto.Presentation.View.Pilot
{
    public class AudioSwitcher : UIBehaviour, IView
    {
        public AudioClip Clip { private get; set; }

        public void PlayDestinationName()
        {
            GetComponent<AudioSource>().clip = Clip;
            GetComponent<AudioSource>().Play();
        }
    }
}

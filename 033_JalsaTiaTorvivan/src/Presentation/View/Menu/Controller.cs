/*
 * Starts the menu scene. It logs the screen view, activates the shared EventActivator, has the
 * presenter play the main music, and plays the start clip through the serialized AudioSource.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.Menu
{
    // ---

    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
    {
        // ---

        [SerializeField]
        private AudioSource audioSource;

        [SerializeField]
        private AudioClip startAudioClip;

        // ---

        private AudioSource AudioSource => this.audioSource;
        /// <summary>
        /// StartAudioClip plays once for each menu start, alongside the main music.
        /// </summary>
        private AudioClip StartAudioClip => this.startAudioClip;

        // ---

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("menu");

            Singleton<EventActivator>.Instance.Activate();
            this.GetPresenter()
                .PlayMusic(MusicName.Main);

            // Setting clip replaces whatever the source held, and Play starts it from the
            // beginning.
            this.AudioSource.clip = this.StartAudioClip;
            this.AudioSource.Play();
        }

        // ---
    }

    // ---
}

/*
 * Menu button that picks the kick-shoe game. On the first tap it plays the choice clip and waits
 * for its length. Then it logs the tap, selects kick-shoe on the menu presenter and moves to the
 * sunscreen scene.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.Menu
{
    // ---

    public class ButtonKickShoe : UIBehaviour, IButtonView
    {
        // ---

        [SerializeField]
        private AudioSource audioSource;

        [SerializeField]
        private AudioClip choiceAudioClip;

        // ---

        private AudioSource AudioSource => this.audioSource;
        /// <summary>
        /// The clip's length in seconds sets the delay, so a 0 s clip moves at once.
        /// </summary>
        private AudioClip ChoiceAudioClip => this.choiceAudioClip;

        // ---

        protected override void Start()
        {
            base.Start();
            // In this chain, SelectMany merges the tap streams of every pointer-down, and Take(1)
            // keeps only the first tap from any of them.
            this.RegisterEventActivationHandler();

            // ---

            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .Take(1)
                .SelectMany(_ =>
                {
                    // Selection and transition wait for the whole choice clip, for example 0.8 s
                    // for a 0.8 s clip. Only the first tap starts a delayed run.
                    this.AudioSource.clip = this.ChoiceAudioClip;
                    this.AudioSource.Play();
                    // The single delayed value is the only item Subscribe ever sees. AddTo drops
                    // it if the button is destroyed before the clip ends.
                    return Observable.ReturnUnit().Delay(TimeSpan.FromSeconds(this.ChoiceAudioClip.length));
                })
                .Subscribe(_ =>
                {
                    // The analytics tap is logged only after the wait, not at the moment of the
                    // tap.
                    FirebaseAnalytics.Instance.LogEventTap("menu", "kick_shoe");
                    this.GetPresenter().SelectGameKickShoe();
                    this.GetPresenter().TransitionToSunscreen();
                })
                .AddTo(this);
        }

        // ---
    }

    // ---
}

/*
 * Gives feedback for one character: it follows the presenter's selection stream and, when its own
 * character is chosen, fires the Animator's Pump trigger and plays its AudioSource. When another
 * character is chosen it stops that audio. The two reactions are separate subscriptions on the
 * same stream, filtered by equality and inequality, so each emitted type reaches exactly one of
 * them.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Application;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Character
{
    [RequireComponent(typeof(Animator), typeof(AudioSource))]
    public class ButtonCharacterEffect : UIBehaviour, IView
    {
        // ----------------------------------------------------- //
        // Inspector fields
        // ----------------------------------------------------- //

        [SerializeField] private Application.Enumerate.CharacterType characterType;

        // ----------------------------------------------------- //
        // Editors
        // ----------------------------------------------------- //

        private Application.Enumerate.CharacterType CharacterType { get { return this.characterType; } }

        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.StartObservingOnSelectCharacterType();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void StartObservingOnSelectCharacterType()
        {
            this.GetPresenter().OnSelectCharacterType()
                .Where(characterType => characterType == this.CharacterType)
                .Subscribe(_ =>
                {
                    // RequireComponent on the class keeps both an Animator and an AudioSource on
                    // this GameObject, which these lookups rely on.
                    this.GetComponent<Animator>().SetTrigger("Pump");
                    this.GetComponent<AudioSource>().Play();
                })
                .AddTo(this);

            this.GetPresenter().OnSelectCharacterType()
                .Where(characterType => characterType != this.CharacterType)
                .Subscribe(_ =>
                {
                    // Stop is called on every non-matching effect, whether or not its audio is
                    // playing.
                    this.GetComponent<AudioSource>().Stop();
                })
                .AddTo(this);
        }
    }
}

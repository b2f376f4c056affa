/*
 * Shows only the avatar of the current character. On Start it asks the scene's presenter, as an
 * IAvatarPresenter, for the current character type. It keeps this GameObject active only when that
 * type equals the Inspector type.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter.Component;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Component
{
    public class Avatar : UIBehaviour, IView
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

            this.PrepareAvatar();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void PrepareAvatar()
        {
            try
            {
                var presenter = this.GetPresenter<IAvatarPresenter>();

                // Evaluated once, in Start: the avatar whose type matches stays active and every
                // other one is deactivated.
                this.gameObject.SetActive(presenter.CurrentCharacterType() == this.CharacterType);
            }
            catch (InvalidCastException)
            {
                // When GetPresenter<IAvatarPresenter> throws InvalidCastException, the Girl avatar
                // is shown and all others are hidden.
                this.gameObject.SetActive(this.CharacterType == Application.Enumerate.CharacterType.Girl);
            }

        }
    }
}

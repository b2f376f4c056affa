/*
 * Passes this sad-eyebrow Animator, with its serialized DirectionType, to the base-make presenter
 * through SetAvatarSadEyeblowsAnimation. Awake disables the component in every known scene except
 * BaseMake. Because of that, Start and the presenter lookup happen only in BaseMake.
 */
using System;
using UnityEngine;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter.Component;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class AvatarEyeblowsSad:
        AvatarBaseView,
        IAnimatorAccessor
    {
        //-------------------------------------------------------------
        // Serialize field.

        [SerializeField]
        private DirectionType directionType;

        public DirectionType DirectionType => directionType;
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        // Property.

        private IAvatarBaseMakePresenter Presenter { get; set; }
        //-------------------------------------------------------------


        protected override void Awake () {
            base.Awake();

            Activation();
        }

        private void Activation () {

            // An unknown presenter name throws here, before the switch.
            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
                case SceneName.BaseMake:
                    break;

                case SceneName.Title:
                case SceneName.Make:
                case SceneName.Sticker:
                case SceneName.Result:
                    // A disabled component never gets Start, so registering the sad-eyebrow
                    // animation is skipped outside BaseMake.
                    enabled = false;
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        protected override void Start () {
            base.Start();

            Initialize();
        }

        private void Initialize () {
            // Resolved only in BaseMake, where the presenter is an IAvatarBaseMakePresenter.
            Presenter = this.GetPresenter<IAvatarBaseMakePresenter>();

            // Registers this side's Animator separately from the plain eyebrows, so the presenter
            // can drive the sad expression on its own.
            Presenter.SetAvatarSadEyeblowsAnimation(DirectionType, this.Animator());
        }

    }
}

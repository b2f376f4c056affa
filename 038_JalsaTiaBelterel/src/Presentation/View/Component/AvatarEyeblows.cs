/*
 * Hands this eyebrow's Animator to the base-make presenter, tagged with the serialized
 * DirectionType. The component runs only in the BaseMake scene. In every other known scene Awake
 * disables it, and Unity then never calls Start, so the presenter is never asked for there.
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
    public class AvatarEyeblows:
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

            // An unknown presenter name throws inside GetCurrentSceneName before this switch runs.
            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
                case SceneName.BaseMake:
                    break;

                case SceneName.Title:
                case SceneName.Make:
                case SceneName.Sticker:
                case SceneName.Result:
                    // Disabling in Awake stops Unity from calling Start, so Initialize and its
                    // IAvatarBaseMakePresenter lookup are skipped outside BaseMake.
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
            // This runs only in BaseMake, where the presenter is expected to implement
            // IAvatarBaseMakePresenter.
            Presenter = this.GetPresenter<IAvatarBaseMakePresenter>();

            // The presenter receives this side's direction and Animator so it can drive the
            // eyebrow animation itself.
            Presenter.SetAvatarEyeblowsAnimation(DirectionType, this.Animator());
        }

    }
}

/*
 * Registers the lips' Animator with the base-make presenter. Awake disables the component in every
 * known scene except BaseMake. Start, and so the presenter lookup, therefore run only in BaseMake.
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
    public class AvatarLips:
        AvatarBaseView,
        IAnimatorAccessor
    {
        //-------------------------------------------------------------
        // Property.

        private IAvatarBaseMakePresenter Presenter { get; set; }
        //-------------------------------------------------------------


        protected override void Awake () {
            base.Awake();

            Activation();
        }

        private void Activation () {

            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
                case SceneName.BaseMake:
                    break;

                case SceneName.Title:
                case SceneName.Make:
                case SceneName.Sticker:
                case SceneName.Result:
                    // A disabled component does not receive Start, so SetAvatarLipsAnimation is
                    // called only in BaseMake.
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
            Presenter = this.GetPresenter<IAvatarBaseMakePresenter>();

            // Unlike the eyes and eyebrows, the lips pass no DirectionType, only their Animator.
            Presenter.SetAvatarLipsAnimation(this.Animator());
        }
    }
}

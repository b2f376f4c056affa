/*
 * Keeps the hair band only in the BaseMake and Make scenes. In Title, Sticker and Result its whole
 * GameObject is destroyed during Awake. Any other presenter name throws.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class AvatarHairBand:
        AvatarBaseView
    {
        protected override void Awake () {
            base.Awake();

            Activation();
        }

        private void Activation () {

            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
                case SceneName.BaseMake:
                case SceneName.Make:
                    break;

                case SceneName.Title:
                case SceneName.Sticker:
                case SceneName.Result:
                    // Destroys the GameObject, children included, not just this component.
                    Destroy( gameObject );
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        protected override void Start () {
            base.Start();
        }
    }
}

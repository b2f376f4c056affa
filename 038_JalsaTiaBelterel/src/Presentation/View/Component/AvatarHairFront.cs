/*
 * Keeps the front hair only in Title, Sticker and Result. In BaseMake and Make its GameObject is
 * destroyed during Awake. AvatarHairBand applies the opposite rule, so exactly one of the two is
 * kept in each known scene.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class AvatarHairFront:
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
                    // Destroys the whole GameObject, so no child of the front hair survives in
                    // these scenes.
                    Destroy( gameObject );
                    break;

                case SceneName.Title:
                case SceneName.Sticker:
                case SceneName.Result:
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

/*
 * Spawns an effect prefab as a child of this object each time the make presenter signals a make-up
 * event. It exists only in the Make scene. In every other known scene Awake destroys its
 * GameObject, and an unknown presenter name throws.
 */
using System;
using UniRx;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Component;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class MakeEffects:
        AvatarBaseView
    {
        //-------------------------------------------------------------
        // Serialize field.

        [SerializeField]
        private GameObject prefabEffect;
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        // Property.

        private GameObject PrefabEffect => prefabEffect;

        private IAvatarMakePresenter Presenter { get; set; }
        //-------------------------------------------------------------


        protected override void Awake () {
            base.Awake();

            Activation();
        }

        private void Activation () {

            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
                case SceneName.Make:
                    break;

                case SceneName.Title:
                case SceneName.BaseMake:
                case SceneName.Sticker:
                case SceneName.Result:
                    // The whole GameObject is destroyed, so the effect anchor exists only in the
                    // Make scene.
                    Destroy( gameObject );
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        protected override void Start () {
            base.Start();

            Initialize();
            StartObservingOnMakeUp();
        }

        private void Initialize () {
            // In Make, the presenter serving this view must implement IAvatarMakePresenter.
            Presenter = this.GetPresenter<IAvatarMakePresenter>();
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartObservingOnMakeUp () {
            // This is the overload without arguments, so every make-up event triggers an effect,
            // whatever the make type.
            Presenter.OnMakeUpAsObservable()
                .Subscribe( _ => OnMakeUp())
                .AddTo( this );
        }

        private void OnMakeUp () {
            // Each event adds a new child instance. This class never destroys them, unlike Make's
            // timed effect.
            Instantiate( PrefabEffect, transform);
        }
        //-------------------------------------------------------------
    }
}

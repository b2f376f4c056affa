/*
 * Reports to the make presenter when something enters or leaves the avatar face's 2D trigger. The
 * component stays enabled only in the Make and Sticker scenes. Awake disables it elsewhere, so
 * Start, which resolves the presenter and subscribes to the trigger events, runs only in those two
 * scenes. In Sticker the face collider is also moved and enlarged.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class Face:
        AvatarBaseView
    {
        //-------------------------------------------------------------
        // Property.

        private IAvatarMakePresenter Presenter { get; set; }
        //-------------------------------------------------------------


        protected override void Awake () {
            base.Awake();

            Activation();
        }

        private void Activation () {

            var presenterName = GetCurrentSceneName();

            switch (presenterName) {
                case SceneName.Make:
                case SceneName.Sticker:
                    // Setting enabled to true is explicit here, so the component does not depend
                    // on its enabled state in the scene.
                    enabled = true;
                    break;

                case SceneName.Title:
                case SceneName.BaseMake:
                case SceneName.Result:
                    // Disabled components get no Start, so trigger reporting never starts in these
                    // scenes.
                    enabled = false;
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        protected override void Start () {
            base.Start();

            Initialize();

            StartOnTriggerEnter();
            StartOnTriggerExit();
        }

        private void Initialize () {
            Presenter = this.GetPresenter<IAvatarMakePresenter>();

            if (GetCurrentSceneName() == SceneName.Sticker) {
                // In Sticker the capsule collider is moved to offset (0, 3) and resized to 5.5 by
                // 6.25. This runs only in Sticker, so the Make scene keeps the collider as
                // authored.
                GetComponent<CapsuleCollider2D>().offset = new Vector2(0f, 3f);
                GetComponent<CapsuleCollider2D>().size = new Vector2(5.5f, 6.25f);
            }
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartOnTriggerEnter () {
            // Both events come from this GameObject's 2D trigger collider. The presenter is told
            // only that something entered, not what it was.
            this.OnTriggerEnter2DAsObservable()
                .Subscribe( _ => OnTriggerEnter() )
                .AddTo( this );
        }

        private void OnTriggerEnter () {
            // Marks the face as touched in the make presenter.
            Presenter.InsideAvatarFace();
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartOnTriggerExit () {
            this.OnTriggerExit2DAsObservable()
                .Subscribe( _ => OnTriggerExit() )
                .AddTo( this );
        }

        private void OnTriggerExit () {
            // Clears the touched state in the make presenter.
            Presenter.OutsideAvatarFace();
        }
        //-------------------------------------------------------------
    }
}

/*
 * Controls one eye's Animator according to the scene. In BaseMake the eye registers its Animator
 * with the presenter and closes when a drag begins. When the drag ends it blinks, unless the
 * presenter reports something inside the eyes. It also reports 2D trigger enter and exit with its
 * DirectionType. In Title, Make and Sticker it just blinks. In Result it blinks and turns its
 * Animator off once the presenter signals that the avatar bone is fixed.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter.Component;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class AvatarEyes:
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
        /// <summary>
        /// Set only in the Result scene. Presenter is set only in BaseMake, so each is null in the
        /// other scenes.
        /// </summary>
        private IAvatarResultPresenter ResultPresenter { get; set; }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        protected override void Start () {
            base.Start();

            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
            // The order matters: Initialize must set Presenter before the drag observers
            // dereference it.
            case SceneName.BaseMake:
                Initialize();
                StartObservingOnBeginDrag();
                StartObservingOnEndDrag();
                StartOnTriggerEnter();
                StartOnTriggerExit();
                break;

            case SceneName.Title:
            case SceneName.Make:
            case SceneName.Sticker:
                BlinkEye();
                break;

            case SceneName.Result:
                // ResultPresenter must be resolved before StartOnFixAvatarBone subscribes through
                // it.
                InitializeForResultScene();
                StartOnFixAvatarBone();
                BlinkEye();
                break;

            default:
                throw new NotImplementedException();
            }
        }

        private void Initialize () {
            Presenter = this.GetPresenter<IAvatarBaseMakePresenter>();

            // The presenter gets this eye's Animator keyed by its direction.
            Presenter.SetAvatarEyesAnimation(DirectionType, this.Animator());
        }

        private void InitializeForResultScene () {
            ResultPresenter = this.GetPresenter<IAvatarResultPresenter>();
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartObservingOnBeginDrag () {
            Presenter.OnBeginDragAsObservable()
                .Subscribe( _ => OnBeginDrag() )
                .AddTo( this );
        }

        private void OnBeginDrag () {
            CloseEye();
        }

        private void CloseEye () {
            // Fires the Animator trigger named "Close"; the resulting state depends on the
            // Animator controller.
            this.Animator().SetTrigger("Close");
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartObservingOnEndDrag () {
            Presenter.OnEndDragAsObservable()
                .Subscribe( _ => OnEndDrag() )
                .AddTo( this );
        }

        private void OnEndDrag () {
            // If the presenter reports an object still inside the eyes, the eye stays closed.
            // Otherwise it blinks open again.
            if (Presenter.InsideEyes()) {
                return;
            }

            BlinkEye();
        }

        private void BlinkEye () {
            this.Animator().SetTrigger("Blink");
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartOnTriggerEnter () {
            // Enter and exit events come from this object's 2D collider. Each event reports only
            // this eye's DirectionType, not what entered.
            this.OnTriggerEnter2DAsObservable()
                .Subscribe( _ => OnTriggerEnter() )
                .AddTo( this );
        }

        private void OnTriggerEnter () {
            // Tells the presenter which eye, left or right by DirectionType, is now being touched.
            // OnEndDrag later asks the presenter about this state.
            Presenter.InsideEyes(DirectionType);
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartOnTriggerExit () {
            this.OnTriggerExit2DAsObservable()
                .Subscribe( _ => OnTriggerExit() )
                .AddTo( this );
        }

        private void OnTriggerExit () {
            // Clears this eye's inside state in the presenter, keyed by the same DirectionType.
            Presenter.OutsideEyes(DirectionType);
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartOnFixAvatarBone () {
            ResultPresenter.OnFixAvatarBoneAsObservable()
                .Subscribe( _ => OnFixedAvatarBone() )
                .AddTo( this );
        }

        private void OnFixedAvatarBone () {
            // Turning off the Animator stops it from updating, so the eye keeps its current pose
            // from then on.
            GetComponent<Animator>().enabled = false;
        }
        //-------------------------------------------------------------

    }
}

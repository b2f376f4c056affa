/*
 * Makes a character react to taps: each pointer press on it fires the Jump trigger on its
 * Animator.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx.Triggers;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule.AnimationEventDispatcher;
namespace JalsaTia.Common.Download.Presentation.View.Download {
    public class Character: UIBehaviour, IView {
        const string ANIMATION_TRIGGER_NAME_JUMP = "Jump";

        protected override void Start() {
            base.Start();

            this.OnPointerDownAsObservable()
            .Subscribe(_ => {
                // GetComponent runs on every press, so the Animator must sit on the same
                // GameObject as this view.
                this.GetComponent<Animator>().SetTrigger(ANIMATION_TRIGGER_NAME_JUMP);
            });
        }
    }
}

/*
 * Shows or hides a guide made of two animators, Circle and Hand, depending on the rotator's recent
 * speed. Rotation speeds are averaged over sliding windows of five samples, negated, and limited
 * to one value per second, and a non-positive result shows the guide. Toggle skips both triggers
 * when the Circle animator is already in the requested state.
 */
using CAFU.Core.Presentation.View;
using CAFU.Rotator.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Centrifugation
{
    public class ArrowGuide : UIBehaviour, IView
    {
        [SerializeField]
        Animator Circle;

        [SerializeField]
        Animator Hand;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            // Buffer(5, 1) emits the last five samples on each new one; e.g. five samples of -2
            // average -2 and negate to 2, so Toggle(false) hides the guide, while a zero average
            // shows it. ThrottleFirst passes one value, then drops the rest for a second.
            this.GetPresenter<IRotatorPresenter>()
                .GetRotationSpeedAsObservable()
                .Buffer(5, 1)
                .Select(tuple => tuple.Aggregate((sum, it) => sum + it) / tuple.Count)
                .Select(speed => speed * -1)
                .ThrottleFirst(TimeSpan.FromSeconds(1.0))
                .Subscribe(speed => this.Toggle(speed <= 0))
                .AddTo(this);
        }

        private void Toggle(bool visible)
        {
            if (visible)
            {
                // Only Circle's state is checked, and Hand receives the same trigger so the two
                // animators stay paired.
                if (Circle.GetCurrentAnimatorStateInfo(0).IsName("Show"))
                {
                    return;
                }
            }
            else
            {
                if (Circle.GetCurrentAnimatorStateInfo(0).IsName("Hide"))
                {
                    return;
                }
            }

            Circle.SetTrigger(visible ? "Show" : "Hide");
            Hand.SetTrigger(visible ? "Show" : "Hide");
        }
    }
}

/*
 * Plays a marker's Show or Idle animation by setting the Animator trigger of that name, using the
 * Animator found on the view's own GameObject.
 */
using System;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View {
    public static class MarkerGasOneViewExtension
    {
        private const string ANIMATION_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATION_TRIGGER_NAME_IDLE = "Idle";

        public static void Show(this IMarkerGasOneView marker)
        {
            GetAnimator(marker).SetTrigger(ANIMATION_TRIGGER_NAME_SHOW);
        }

        public static void Idle(this IMarkerGasOneView marker)
        {
            GetAnimator(marker).SetTrigger(ANIMATION_TRIGGER_NAME_IDLE);
        }

        /// <summary>
        /// Looks the Animator up again on each call. Throws InvalidOperationException when the view
        /// is not a MonoBehaviour or has no Animator. The view's Animator controller needs trigger
        /// parameters named Show and Idle.
        /// </summary>
        private static Animator GetAnimator(this IMarkerGasOneView view)
        {
            var component = view as MonoBehaviour;
            if (component == null)
            {
                throw new InvalidOperationException(
                    $"'{view.GetType()}' does not inherit {nameof(MonoBehaviour)}."
                );
            }
            var animator = component.GetComponent<Animator>();
            if (animator == null)
            {
                throw new InvalidOperationException(
                    $"'{view.GetType()}' has not attached {nameof(Animator)} component."
                );
            }

            return animator;
        }
    }
}

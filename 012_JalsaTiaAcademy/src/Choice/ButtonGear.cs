/*
 * Plays the gear button's animations by firing named triggers on the Animator attached to the same
 * object; Choice.Container calls Show when the choice screen opens.
 */
using UnityEngine;

namespace JalsaTia.Academy.Choice
{
    public class ButtonGear : MonoBehaviour
    {
        Animator animator;

        const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        /// <summary>
        /// Looked up on this object on first read and then cached. A value given through the setter
        /// replaces the cached one, and assigning null makes the next read look it up again.
        /// </summary>
        public Animator Animator
        {
            get
            {
                if (animator == null)
                {
                    animator = gameObject.GetComponent<Animator>();
                }
                return animator;
            }
            set
            {
                animator = value;
            }
        }

        void Start()
        {
            // do nothing.
        }

        void Update()
        {
            // do nothing.
        }

        public void Show()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        void Hide()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
    }
}

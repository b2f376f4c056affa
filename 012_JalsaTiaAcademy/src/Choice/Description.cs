/*
 * Plays the description panel's show animation by firing the Show trigger on the Animator of the
 * same object when Choice.Container shows the choice screen.
 */
using UnityEngine;

namespace JalsaTia.Academy.Choice
{
    public class Description : MonoBehaviour
    {
        Animator animator;

        const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";

        /// <summary>
        /// Fetched from this object on first use and cached until the setter replaces it.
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
    }
}

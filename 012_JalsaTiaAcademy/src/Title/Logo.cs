/*
 * Sets Show or Hide triggers on this GameObject's Animator, which the Animator property fetches
 * lazily unless a caller assigned one first.
 */
using UnityEngine;
using UnityEngine.Events;

namespace JalsaTia.Academy.Title
{
    public class Logo : MonoBehaviour
    {
        // 参照
        private Animator animator;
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
        // Animatorのトリガー名
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        void Start()
        {
        }

        void Update()
        {
        }

        // Show
        public void Show()
        {
            // Setting the trigger only requests the transition; the controller needs a matching
            // Show parameter, or Unity logs a warning and nothing plays.
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        // Hide
        public void Hide()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
    }
}

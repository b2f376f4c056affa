/*
 * Plays show and hide animations on this GameObject by setting Animator triggers; Show and Hide go
 * through the Animator property, which fetches the component on first use unless one was assigned.
 */
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Academy.Title
{
    public class Gokkosan : MonoBehaviour
    {
        // 参照
        private Animator animator;
        public Animator Animator
        {
            get
            {
                // Searches the GameObject only while nothing is cached, so an assigned Animator is
                // kept; returns null if none is attached.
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
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        // Hide
        public void Hide()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
    }
}

/*
 * Start button on the title screen. It plays Show and Pump through Animator triggers on its own
 * object. A press deactivates input through the shared EventActivator, logs a tap, fires Pump and
 * at once asks Title.Container to move on to the choice screen. OnEndPump destroys the button's
 * GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Academy.Library;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Academy.Title
{
    public class ButtonStart : UIBehaviour
    {
        Animator animator;

        const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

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

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
        }

        void Update()
        {
            // do nothing.
        }

        public void Show()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        public void Pump()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        void OnPointerDown(PointerEventData eventData)
        {
            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.LogEventTap("academy", "title", "start");

            Pump();

            // Unlike the back button, the transition begins at press time rather than in
            // OnEndPump.
            Container.Instance.SelectedStartButton();
        }

        public void OnEndPump()
        {
            // Destroying the GameObject removes the start button from the scene for good, so a
            // later return to this screen has no start button.
            Destroy(gameObject);
        }
    }
}

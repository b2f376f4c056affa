/*
 * Back button on the title screen. A press deactivates input through the shared EventActivator,
 * logs a tap and fires the Pump animation trigger through the Animator extension. Leaving the
 * academy waits until OnEndPump, which calls Title.Container.SelectedBackButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Academy.Library;
using AccessorUtility;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Academy.Title
{
    public class ButtonBack : UIBehaviour, IAnimatorAccessor
    {
        const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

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

        void Pump()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        void OnPointerDown(PointerEventData eventData)
        {
            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.LogEventTap("academy", "title", "back");

            Pump();
        }

        /// <summary>
        /// The pavilion loader runs from here, not at press time, so the tap and pump happen before
        /// navigation.
        /// </summary>
        public void OnEndPump()
        {
            Container.Instance.SelectedBackButton();
        }
    }
}

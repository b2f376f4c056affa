/*
 * Drives the gummi button on the choice screen. It subscribes to the shared EventActivator, so
 * activation and deactivation switch hit-testing on every child Image, and it starts deactivated.
 * A press counts only while Choice.Container reports Showing. The press then deactivates input for
 * every subscriber, logs a select-content event and fires the Pump trigger. OnEndPump hands
 * control to Choice.Container.SelectedGummi, and OnActivation turns input back on through the
 * activator.
 */
using System;
using System.Collections.Generic;
using JalsaTia.Academy.Library;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Academy.Choice
{
    public class ButtonGummi : UIBehaviour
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

        List<Image> images = new List<Image>();
        /// <summary>
        /// Filled from GetComponentsInChildren on the first read and reused afterwards. If no child
        /// Image exists, the list stays empty and the search runs again on the next read.
        /// </summary>
        public List<Image> Images
        {
            get
            {
                if (images.Count == 0)
                {
                    foreach (Image image in GetComponentsInChildren<Image>())
                    {
                        images.Add(image);
                    }
                }
                return images;
            }
        }

        protected override void Start()
        {
            base.Start();

            // AddTo(this) disposes each subscription when this GameObject is destroyed.
            Singleton<EventActivator>.Instance.OnActivateAsObservable().Subscribe(_ =>
            {
                Activate();
            }).AddTo(this);
            Singleton<EventActivator>.Instance.OnDeactivateAsObservable().Subscribe(_ =>
            {
                Deactivate();
            }).AddTo(this);
            // The button starts non-clickable until the next activate event arrives.
            Deactivate();

            this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
        }

        void Update()
        {
            // do nothing.
        }

        void Activate()
        {
            Images.ForEach(x => x.raycastTarget = true);
        }

        void Deactivate()
        {
            Images.ForEach(x => x.raycastTarget = false);
        }

        public void Show()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        void Pump()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        void OnPointerDown(PointerEventData eventData)
        {
            // Presses arriving before Choice.Container.Show has set Showing are ignored.
            if (!Container.Instance.Showing)
            {
                return;
            }

            // This turns off raycasts on this button's images, among other subscribers, so the
            // gummi takes no second press while the pump plays.
            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.LogEventSelectContent("academy_content", "gummi");

            Pump();
        }

        public void OnActivation()
        {
            Singleton<EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// Choice.Container then either starts the gummi download or shows the offline error
        /// dialog.
        /// </summary>
        public void OnEndPump()
        {
            Container.Instance.SelectedGummi();
        }
    }
}

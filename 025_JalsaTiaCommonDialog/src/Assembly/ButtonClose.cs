/*
 * Close button of the dialog: a pointer press, or Dialog.Update calling OnPointerDown for the
 * Escape key, calls Deactivate on EventActivator, marks the dialog disabled through Root and plays
 * "Pump". OnEndPump then runs the Manager's close callback and hides the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Common.Dialog.Assembly
{
    public class ButtonClose : UIBehaviour
    {
        private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

        private Animator animator;
        public Animator Animator
        {
            get => 
                this.animator == null ? this.animator = this.gameObject.GetComponent<Animator>() :
                          this.animator;
        }

        public event Action OnClick;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            if(Manager.Instance.OnClickButtonClose != null)
            {
                this.OnClick += Manager.Instance.OnClickButtonClose;
            }

            this.OnPointerDownAsObservable().Subscribe(this.OnPointerDown);
        }

        private void Update()
        {

        }
        
        /// <summary>
        /// eventData defaults to null so Dialog.Update can run the same path without a real pointer
        /// event.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData = null)
        {
            EventActivator.Instance.Deactivate();
            Root.Instance.Disabled();
            
            this.Pump();
        }

        private void Pump()
        {
            this.Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        public void OnEndPump()
        {
            if(this.OnClick != null)
            {
                this.OnClick();
            }

            // Hide runs after the callback whether or not one was registered.
            Root.Instance.Hide();
        }
    }
}

/*
 * Yes, No and yes-only dialog buttons: in Start each button binds its click handlers and label
 * from the shared Manager settings according to its ButtonType. A pointer press then calls
 * EventActivator.Instance.Deactivate and plays a "Pump" animation. The click handlers do not run
 * on the press itself but only when OnEndPump is called, so the animation finishes before the
 * dialog acts.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

using AccessorUtility;

namespace JalsaTia.Common.Dialog.Assembly
{
    /// <summary>
    /// Chosen per button in the Inspector; None leaves the handlers and the label untouched.
    /// </summary>
    public enum ButtonType
    {
        None,
        Yes,
        No,
        YesOnly,
    }

    public class Button : UIBehaviour, IAnimatorAccessor
    {
        private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";
        
        private const string DEFAULT_BUTTON_LABEL_YES = "はい";
        private const string DEFAULT_BUTTON_LABEL_NO  = "いいえ";

        [SerializeField]
        private ButtonType buttonType;
        
        [SerializeField]
        private GameObject goText;
        private Text text;

        public ButtonType ButtonType
        {
            get => this.buttonType;
            set => this.buttonType = value;
        }

        public Text Text
        {
            get
            {
                // Cached after the first lookup, but stays null while goText is unassigned, so
                // every non-None button needs goText set before Setup writes its label.
                if(this.text == null && this.goText != null)
                {
                    this.text = this.goText.GetComponent<Text>();
                }

                return this.text;
            }
        }

        public event Action OnClick;

        protected override void Start()
        {
            base.Start();

            this.Setup();

            this.OnPointerDownAsObservable().Subscribe(_ =>
            {
                EventActivator.Instance.Deactivate();
                
                this.Pump();
            });
        }

        private void Setup()
        {
            this.RegisterEventActivationHandler(true);

            // Manager handlers are subscribed before the Root.Instance.Hide lambda, so a caller's
            // No or yes-only callback runs before the dialog starts hiding; the Yes case adds no
            // hide, so closing after Yes is left to its handler.
            switch(this.ButtonType)
            {
                case ButtonType.Yes:
                {
                    if(Manager.Instance.OnClickButtonYes != null)
                    {
                        this.OnClick += Manager.Instance.OnClickButtonYes;
                    }

                    // Only null falls back to the default label; an empty string gives a blank
                    // label, unlike Dialog.Start, which skips empty labels.
                    this.Text.text = Manager.Instance.LabelButtonYes ?? DEFAULT_BUTTON_LABEL_YES;

                    break;
                }
                case ButtonType.No:
                {
                    if(Manager.Instance.OnClickButtonNo != null)
                    {
                        this.OnClick += Manager.Instance.OnClickButtonNo;
                    }
                    this.OnClick += () =>
                    {
                        Root.Instance.Hide();
                    };

                    this.Text.text = Manager.Instance.LabelButtonNo ?? DEFAULT_BUTTON_LABEL_NO;

                    break;
                }
                case ButtonType.YesOnly:
                {
                    if(Manager.Instance.OnClickButtonYes != null)
                    {
                        this.OnClick += Manager.Instance.OnClickButtonYes;
                    }
                    this.OnClick += () =>
                    {
                        Root.Instance.Hide();
                    };
                    
                    this.Text.text = Manager.Instance.LabelButtonYes ?? DEFAULT_BUTTON_LABEL_YES;

                    break;
                }
                case ButtonType.None:
                {
                    break;
                }
                default:
                {
                    // Reached only for values outside the enum, such as an integer cast to
                    // ButtonType.
                    throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        private void Pump()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }

        public void OnEndPump()
        {
            if(this.OnClick != null)
            {
                this.OnClick();
            }
        }
    }
}

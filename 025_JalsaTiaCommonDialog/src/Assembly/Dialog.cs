/*
 * Main dialog panel: on Start it copies the title, message, button labels and layout from the
 * shared Manager, then plays the "Show" animation. The Disabled flag holds off the Escape key
 * until OnEndShow, and Root.Disabled sets it again once closing begins. Hiding goes Hide, then the
 * "Hide" animation, then OnEndHide, which runs the Manager callbacks and ends with Manager.Hide
 * unloading the additively loaded dialog scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityModule;
using AccessorUtility;

namespace JalsaTia.Common.Dialog.Assembly
{
    public class Dialog : MonoBehaviour, IAnimatorAccessor
    {
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        [SerializeField]
        private GameObject goButtonYes;
        private Text buttonYesText;
        /// <summary>
        /// Looked up with GetComponentInChildren, which also searches child objects, and cached on
        /// first use; it stays null while goButtonYes is unassigned.
        /// </summary>
        public Text ButtonYesText
        {
            get => this.buttonYesText == null && this.goButtonYes != null ? this.buttonYesText = this.goButtonYes.GetComponentInChildren<Text>() :
                   this.buttonYesText;
            set => this.buttonYesText = value;
        }

        [SerializeField]
        private GameObject goButtonNo;
        private Text buttonNoText;
        public Text ButtonNoText
        {
            get => this.buttonNoText == null && this.goButtonNo != null ? this.buttonNoText = this.goButtonNo.GetComponentInChildren<Text>() :
                   this.buttonNoText;
            set => this.buttonNoText = value;
        }

        [SerializeField]
        private GameObject goButtonYesOnly;

        [SerializeField]
        private ButtonClose buttonClose;
        public ButtonClose ButtonClose
        {
            get => this.buttonClose;
        }

        [SerializeField]
        private GameObject goTitle;
        private Text titleText;
        public Text TitleText
        {
            get => this.titleText == null && this.goTitle != null ? this.titleText = this.goTitle.GetComponent<Text>() :
                                                                    this.titleText;
            set => this.titleText = value;
        }

        [SerializeField]
        private GameObject goMessage;
        private Text messageText;
        public Text MessageText
        {
            get => this.messageText == null && this.goMessage != null ? this.messageText = this.goMessage.GetComponent<Text>() :
                                                                        this.messageText;
            set => this.messageText = value;
        }

        /// <summary>
        /// True while the show animation plays and again once a close has started; Update ignores
        /// the Escape key while it is set.
        /// </summary>
        public bool Disabled { set; get; }
        
        private void Start()
        {
            // Set before the show so the Escape key cannot close a dialog that is still animating
            // in.
            this.Disabled = true;

            // Null or empty labels keep whatever text the button already has.
            if(!string.IsNullOrEmpty(Manager.Instance.LabelButtonYes))
            {
                this.ButtonYesText.text = Manager.Instance.LabelButtonYes;
            }

            switch(Manager.Instance.Type)
            {
                case Type.Normal:
                case Type.Small:
                case Type.TwoButtons:

                    // ボタンのラベルを変更する.
                    if(!string.IsNullOrEmpty(Manager.Instance.LabelButtonNo))
                    {
                        this.ButtonNoText.text = Manager.Instance.LabelButtonNo;
                    }
                    break;

                case Type.YesOnly:
                case Type.Error:
                {
                    // Yes-only mode hides the close button as well, so the back key, which goes
                    // through ButtonClose, is ignored and the yes button is the only way out.
                    goButtonYes.SetActive(false);
                    goButtonNo.SetActive(false);
                    
                    this.ButtonClose.gameObject.SetActive(false);
                    
                    goButtonYesOnly.SetActive(true);

                    break;
                }
            }

            if(!string.IsNullOrEmpty(Manager.Instance.Title))
            {
                this.TitleText.text = Manager.Instance.Title;
            }

            if(!string.IsNullOrEmpty(Manager.Instance.Message))
            {
                this.MessageText.text = Manager.Instance.Message;
            }

            this.Show();
        }

        public void Update()
        {
            // Androidの戻るボタン.
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                if(this.Disabled) return;
                // A hidden close button, as in the YesOnly and Error types, means Escape does
                // nothing.
                if(!this.ButtonClose.gameObject.activeInHierarchy) return;
                // Set before the call so repeated Escape presses in later frames cannot start a
                // second close.
                this.Disabled = true;
                this.ButtonClose.OnPointerDown();
            }
        }

        /// <summary>
        /// ダイアログ表示アニメーションを再生.
        /// </summary>
        private void Show()
        {
            // Paired with the Activate call in OnEndShow.
            EventActivator.Instance.Deactivate();

            if(Manager.Instance.OnBeforeShow != null)
            {
                Manager.Instance.OnBeforeShow();
            }
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        /// <summary>
        /// ダイアログ非表示アニメーションを再生.
        /// </summary>
        public void Hide()
        {
            if(Manager.Instance.OnBeforeHide != null)
            {
                Manager.Instance.OnBeforeHide();
            }
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }

        /// <summary>
        /// ダイアログ表示アニメーションを再生完了時に呼ばれる.
        /// </summary>
        public void OnEndShow()
        {
            // OnAfterShow runs before Activate and before Disabled is cleared, so Escape is still
            // ignored while it runs.
            if(Manager.Instance.OnAfterShow != null)
            {
                Manager.Instance.OnAfterShow();
            }

            EventActivator.Instance.Activate();

            this.Disabled = false;
        }

        /// <summary>
        /// ダイアログ非表示アニメーション再生完了時に呼ばれる.
        /// </summary>
        public void OnEndHide()
        {
            if(Manager.Instance.OnAfterHide != null)
            {
                Manager.Instance.OnAfterHide();
            }

            // Activate is called again here because each button press calls Deactivate before the
            // hide starts.
            EventActivator.Instance.Activate();

            // Unloads the dialog scene asynchronously as the last step, after the OnAfterHide
            // callback.
            Manager.Instance.Hide();
        }
    }
}

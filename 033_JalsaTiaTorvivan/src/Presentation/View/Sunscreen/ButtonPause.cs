/*
 * Opens a quit-confirmation dialog from a tap or from the Escape key, logging a tap event for
 * each. OpenableDialog is cleared while the dialog is open. It is set again, together with
 * EventActivator.Activate, when the presenter reports that the common dialog scene has unloaded.
 * The first dialog button moves to the menu.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.Sunscreen
{
    public class ButtonPause : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        //----------------------------
        // Constants
        //----------------------------
        const string DIALOG_TITLE = "かくにん";

        const string DIALOG_BODY = "ゲームをやめる？";

        const string DIALOG_BUTTON_LABEL_MENU = "やめる";

        const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        /// <summary>
        /// Both pause streams use this ThrottleFirst window. A second press 0.4 s after an accepted
        /// one is dropped, and one at 1.2 s is accepted.
        /// </summary>
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        //----------------------------
        // Properties
        //----------------------------
        private bool OpenableDialog { get; set; } = true;

        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            /////
            // iOS
            /////
            this.OnPointerDownAsObservable().ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)).SelectMany(_ => this.TapAsObservable().Take(1)).Subscribe(_ =>
            {
                // Runs for a pointer-down that passes the throttle and is followed by a tap.
                // Take(1) keeps each pointer-down to at most one pause.
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("sunscreen", "pause");
                Pause();
            }).AddTo(this);

            /////
            // Android
            /////
            this.OnKeyDownAsObservable(KeyCode.Escape).Where(_ => OpenableDialog).ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)).SelectMany(_ => this.TapAsObservable().Take(1)).Subscribe(_ =>
            {
                // Escape is filtered by OpenableDialog before the throttle, so presses while the
                // dialog is open are ignored. An accepted press still needs a following tap.
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("sunscreen", "pause_android");
                Pause();
            }).AddTo(this);

            ///// ダイアログ閉じる
            this.GetPresenter().OnUnloadCommonDialogSceneAsObservable().Subscribe(_ =>
            {
                // The dialog unloading is the only place OpenableDialog goes back to true.
                Resume();
            }).AddTo(this);
        }

        void Pause()
        {
            ShowDialog();
        }

        private void Resume()
        {
            OpenableDialog = true;
            // This is the same EventActivator.Activate call that Controller makes when the scene
            // starts.
            EventActivator.Instance.Activate();
        }

        void ShowDialog()
        {
            // Cleared before the dialog opens, so Escape cannot request a second one meanwhile.
            OpenableDialog = false;
            this.GetPresenter().OpenDialog(
                    DIALOG_TITLE,
                    DIALOG_BODY,
                    DIALOG_BUTTON_LABEL_MENU,
                    DIALOG_BUTTON_LABEL_CONTINUE,
                    () =>
                    {
                        // The callback for the first button label goes to the menu and returns
                        // false. The second button's callback just returns true.
                        this.GetPresenter().TransitionToMenu();
                        return false;
                    },
                    () => true,
                    null,
                    true,
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                    "sunscreen"
            );
        }
    }
}

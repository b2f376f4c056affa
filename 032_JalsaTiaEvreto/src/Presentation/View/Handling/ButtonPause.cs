/*
 * Runs the in-game pause button. A pointer-down is throttled to one per second and then waits for
 * a single tap; an Escape press is accepted only while OpenableDialog is true and the button's
 * Image takes raycasts. Either path logs an analytics tap event under its own label, pauses the
 * game through the presenter and opens a confirm dialog. ShowDialog clears OpenableDialog, and
 * ResumeButton sets it again when the presenter reports that the common dialog scene has unloaded.
 * ResumeButton also resumes the game and reactivates events.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class ButtonPause : UIBehaviour, IButtonView
    {
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_FINISH = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;
        /// <summary>
        /// Starts true; it stays false from the moment the dialog opens until the dialog scene
        /// unloads, so repeated Escape presses cannot stack dialogs.
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            this.RegisterEventActivationHandler();
            // ThrottleFirst lets one pointer-down through and drops the rest for one second;
            // SelectMany then takes only the first emission of TapAsObservable for that press.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<global::JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName,"pause");
                    this.Pause();
                })
                .AddTo(this);

            // Both Where filters are checked on each key press, so disabling the Image's
            // raycastTarget also shuts off the Escape shortcut.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .Where(_ => this.gameObject.GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<global::JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "pause_android");
                    this.Pause();
                })
                .AddTo(this);
            // This is the only place that resumes the game and makes the dialog openable again.
            this.GetPresenter()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ =>
                {
                    ResumeButton();
                })
                .AddTo(this);
        }

        private void Pause()
        {
            this.GetPresenter().PauseGame();
            ShowDialog();
        }

        private void ResumeButton()
        {
            // Unity's overloaded comparison makes this false once the component is destroyed, so a
            // late unload notification cannot reach a destroyed view.
            if (this != null)
            {
                this.GetPresenter().ResumeGame();
                OpenableDialog = true;
                EventActivator.Instance.Activate();
            }
        }

        private void ShowDialog()
        {
            // Cleared before OpenDialog is called, so an Escape press during the dialog's opening
            // is already filtered out.
            OpenableDialog = false;
            this.GetPresenter()
                .OpenDialog(
                    DIALOG_TITLE,
                    DIALOG_BODY,
                    DIALOG_BUTTON_LABEL_FINISH,
                    DIALOG_BUTTON_LABEL_CONTINUE,
                    () =>
                    {
                        // Finish button: goes to the menu and returns false, while the continue
                        // callback returns true.
                        this.GetPresenter().MoveToMenu();
                        return false;
                    },
                    () => true,
                    null,
                    true,
                    FirebaseAnalytics<JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                    this.GetPresenter().AnalyticsSceneName);
        }
    }
}

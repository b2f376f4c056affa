/*
 * Pauses the sushi game and opens a quit-or-continue dialog, triggered by this button or by the
 * Escape key. Each trigger logs its own analytics tap event and then calls Pause, which stops play
 * and opens the dialog through the presenter. ShowDialog clears OpenableDialog. When the common
 * dialog scene unloads, Resume sets the flag again, resumes the game and turns the shared event
 * activator back on.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
    public class ButtonPause : UIBehaviour, IButtonView
    {
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        /// <summary>
        /// Cleared when the dialog opens and set again in Resume; the Escape path checks it so that
        /// no second dialog is requested while one is showing.
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();

            Image = GetComponent<Image>();

            this.RegisterEventActivationHandler();

            // ThrottleFirst ignores further presses for one second after a press. Each press that
            // gets through then waits for the next tap, taken once, before it pauses.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                        "sushi",
                        "pause"
                    );
                    
                    Pause();
                })
                .AddTo(this);

            /*
             * Androidのみ呼び出される
             * Escapeキーの押下を検知するため、Updateなどで監視する必要がある
             * KeyCodeの「Escape」がandroidでは「戻る/Back」として解釈される
             * [参考] https://forum.unity.com/threads/distinguish-between-tapping-the-back-button-and-pressing-esc.474920/
             */
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Image.raycastTarget && OpenableDialog)
                .SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // Logged under a separate action name, so pauses started by the key can be
                    // told apart from on-screen presses.
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                        "sushi",
                        "pause_android"
                    );
                    
                    Pause();
                })
                .AddTo(this);

            // NOTE: ダイアログを閉じた後にGameをもう一度開始する
            this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => Resume())
                .AddTo(this);
        }

        /// <summary>
        /// The game is paused before the dialog opens, so play is stopped for the whole time the
        /// dialog is shown.
        /// </summary>
        private void Pause()
        {
            this.GetPresenter().PauseGame();
            ShowDialog();
        }

        private void Resume()
        {
            OpenableDialog = true;

            this.GetPresenter().ResumeGame();

            // Turns the shared event activator back on once the dialog has gone.
            Singleton<EventActivator>.Instance.Activate();
        }

        private void ShowDialog()
        {
            OpenableDialog = false;

            // The callback passed right after the labels moves to the menu scene. The next one
            // does nothing itself, because resuming is handled by the subscription to the dialog
            // scene unloading.
            this.GetPresenter().OpenDialog(
                DIALOG_TITLE,
                DIALOG_BODY,
                DIALOG_BUTTON_LABEL_MENU,
                DIALOG_BUTTON_LABEL_CONTINUE,
                () =>
                {
                    this.GetPresenter().TransitionToMenuScene();
                    return true;
                },
                () => true,
                null,
                true,
                "elnotra",
                "sushi"
            );
        }
    }
}

/*
 * Shows the pause button only between game start and timer over, and opens a confirm dialog when
 * it is tapped or Escape is pressed. Pause stops the game through the presenter and clears
 * OpenableDialog, so further Escape presses are ignored. The dialog's finish button moves to the
 * menu. When the common dialog scene unloads, Resume restores OpenableDialog, resumes the game and
 * reactivates EventActivator, so that unload ends each Pause.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom 중지ボタン
    /// </summary>
    public class ButtonPause : UIBehaviour, IButtonView
    {
        const string DIALOG_TITLE = "かくにん";
        const string DIALOG_BODY = "ゲームをやめる？";
        const string DIALOG_BUTTON_LABEL_FINISH = "やめる";
        const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        /// <summary>
        /// Gates the Escape path: it is false from Pause until Resume, so Escape cannot open a
        /// second dialog while one is up.
        /// </summary>
        bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            // Hidden until the presenter's start event; it is hidden again on timer over.
            gameObject.SetActive(false);

            this.GetPresenter()
                .OnStartAsObservable()
                .Subscribe(_ => gameObject.SetActive(true))
                .AddTo(this);

            this.GetPresenter()
                .OnTimerOverAsObservable()
                .Subscribe(_ => gameObject.SetActive(false))
                .AddTo(this);

            // ThrottleFirst drops pointer downs within one second of the last accepted one. Each
            // accepted down then waits for a single tap before pausing.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("game_classroom", "pause");
                    Pause();
                })
                .AddTo(this);

            // Presses are ignored while a dialog is open. They are also throttled to one per
            // second.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SkipWhile(_ => !GetComponent<Image>().raycastTarget)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("game_classroom", "pause_android");
                    Pause();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => Resume())
                .AddTo(this);
        }

        void Pause()
        {
            OpenableDialog = false;
            this.GetPresenter().PauseGame();

            // The first callback, paired with the finish label, moves to the menu and returns
            // false. The second, for continue, just returns true, and the third does nothing.
            this.GetPresenter().OpenDialog(DIALOG_TITLE, DIALOG_BODY, DIALOG_BUTTON_LABEL_FINISH, DIALOG_BUTTON_LABEL_CONTINUE,
                () =>
                {
                    this.GetPresenter().MoveToMenu();
                    return false;
                },
                () => true,
                () => { },
                true,
                "brinenex",
                "game_classroom");
        }

        void Resume()
        {
            OpenableDialog = true;
            this.GetPresenter().ResumeGame();
            EventActivator.Instance.Activate();
        }
    }
}

/*
 * Provides the pause control for the pour-milk game. A tap that follows a pointer-down, or an
 * Escape press that is followed by a tap, pauses play through OnToggleStart and opens a
 * quit-or-continue dialog. Choosing to quit moves to the menu scene. Unloading the common dialog
 * scene resumes play by calling OnToggleFinish and reactivating the event activator.
 * OpenableDialog is false while the dialog is open, which blocks the Escape path from opening a
 * second one.
 */
namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
    using System;

    using CAFU.Timeline.Presentation.Presenter;

    using JalsaTia.Common.Button.Presentation.View;
    using JalsaTia.Common.Dialog.Presentation.Presenter;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.SolnoNex.Utility;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityModule;

    public class ButtonPause : UnityEngine.EventSystems.UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        private const string DIALOG_TITLE = "かくにん";

        private const string DIALOG_BODY = "ゲームをやめる？";

        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";

        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        /// <summary>
        /// Window used by ThrottleFirst: once a press is accepted, any further press within the
        /// next second is ignored.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        private bool OpenableDialog { get; set; } = true;

        private Image Image { get; set; }

        #region Lifecycle

        protected override void Start()
        {
            base.Start();

            this.Image = this.GetComponent<Image>();
            this.RegisterEventActivationHandler(true);

            // After a throttled pointer-down it waits for the next completed tap. Take(1) ensures
            // that each accepted press produces at most one pause.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(ButtonPause.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(
                    _ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("pour_milk",
                            "pause");
                        this.Pause();
                    }
                )
                .AddTo(this);

            // Escape counts only while the button's raycast target is on and no dialog is open.
            // SkipWhile drops presses until the first one made while LoadedAdditiveScene is false,
            // and after that it never checks again.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.Image.raycastTarget && this.OpenableDialog)
                .SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene())
                .ThrottleFirst(TimeSpan.FromSeconds(ButtonPause.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("pour_milk",
                            "pause_android");
                        this.Pause();
                    }
                )
                .AddTo(this);

            // This unload event is the only path back to play, whichever dialog button closed the
            // dialog.
            this.GetPresenter()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.Resume();
                    })
                .AddTo(this);
        }

        private void Pause()
        {
            this.GetPresenter().OnToggleStart();
            this.ShowDialog();
        }

        private void Resume()
        {
            this.OpenableDialog = true;
            this.GetPresenter().OnToggleFinish();
            Singleton<EventActivator>.Instance.Activate();
        }

        #endregion

        #region Action

        /// <summary>
        /// OpenableDialog is cleared before the dialog opens, so the Escape filter blocks new
        /// presses right away.
        /// </summary>
        private void ShowDialog()
        {
            this.OpenableDialog = false;
            this.GetPresenter().OpenDialog(DIALOG_TITLE, DIALOG_BODY, DIALOG_BUTTON_LABEL_MENU, DIALOG_BUTTON_LABEL_CONTINUE,
                    onTapButtonPositive: () =>
                    {
                        this.GetPresenter().TransitionToMenuScene();
                        return false;
                    },
                    onTapButtonNegative: () => { return true; }, onClose: null, shouldRemoveButtonClose: true, pavilionName: FirebaseAnalytics.Instance.GetPavilionName(), triggerName: "pour_milk");
        }
        #endregion
    }
}

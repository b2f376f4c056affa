/*
 * Pause button for the game. A tap or the Escape key pauses the game through the presenter and
 * opens a confirmation dialog, and unloading the dialog scene resumes the game. OpenableDialog
 * stays false from the moment the dialog opens until Resume, which keeps Escape from opening a
 * second dialog.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// ポーズボタン。
    /// </summary>
    public class ButtonPause : UIBehaviour, IButtonView
    {
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_FINISH = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        /// <summary>
        /// ダイアログを開けるか。
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            this.RegisterEventActivationHandler(true);

            // A pointer-down plays the tap animation; the pause happens when it ends.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // The one-second throttle above ignores further presses after an accepted one.
                    // Only the first TapAsObservable value after that press reaches this point.
                    // The logged event name tells taps apart from Escape.
                    FirebaseAnalytics.Instance.LogEventTap(
                        ViewExtension.GetPresenter(this).AnalyticsSceneName,
                        "pause");

                    Pause();
                })
                .AddTo(this);

            // Escape counts only while no dialog is open and the button image takes raycasts, and
            // it also pauses when the tap animation it plays ends.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(
                        ViewExtension.GetPresenter(this).AnalyticsSceneName,
                        "pause_android");

                    Pause();
                })
                .AddTo(this);

            // 共通ダイアログ画面が閉じられた時に再開する
            ViewExtension.GetPresenter(this)
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => Resume())
                .AddTo(this);
        }

        /// <summary>
        /// ポーズする。
        /// </summary>
        private void Pause()
        {
            ViewExtension.GetPresenter(this).PauseGame();
            ShowDialog();
        }

        /// <summary>
        /// 再開。
        /// </summary>
        private void Resume()
        {
            // Unity's overloaded null check treats a destroyed component as null. So a
            // dialog-unload notification that arrives after this button is gone, for example after
            // moving to the menu, does nothing.
            if (this != null)
            {
                ViewExtension.GetPresenter(this).ResumeGame();
                OpenableDialog = true;
                EventActivator.Instance.Activate();
            }
        }

        /// <summary>
        /// ダイアログを表示する。
        /// </summary>
        private void ShowDialog()
        {
            // Cleared before the dialog opens, so Escape is ignored until Resume sets it back.
            OpenableDialog = false;
            ViewExtension.GetPresenter(this).OpenDialog(
                DIALOG_TITLE,
                DIALOG_BODY,
                DIALOG_BUTTON_LABEL_FINISH,
                DIALOG_BUTTON_LABEL_CONTINUE,
                () =>
                {
                    // The finish button leaves for the menu. The continue button's callback does
                    // nothing itself, so resuming is left to the dialog-unload subscription in
                    // Start.
                    ViewExtension.GetPresenter(this).MoveToMenu();
                    return false;
                },
                () => true,
                null,
                true,
                FirebaseAnalytics.Instance.GetPavilionName(),
                ViewExtension.GetPresenter(this).AnalyticsSceneName);
        }
    }
}

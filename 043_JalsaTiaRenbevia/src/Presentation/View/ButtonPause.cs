/*
 * Pauses the game and opens a confirm dialog when the pause button is tapped or Escape is pressed,
 * and resumes the game when the dialog's scene unloads. OpenableDialog is the state shared between
 * these steps: ShowDialog clears it, so further presses are filtered out while the dialog is up,
 * and Resume sets it back. The press chain has no Take(1), so the button works for repeated pause
 * and resume cycles.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Renbevia.Utility.FirebaseAnalytics;

namespace JalsaTia.Renbevia.Presentation.View
{
    public class ButtonPause : UIBehaviour, IButtonView
    {
        /// <summary>
        /// These are the title, the body and the two button labels passed to OpenDialog, with the
        /// finish label first.
        /// </summary>
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_FINISH = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingTapButton();

            var presenter = this.GetPresenter<IPauseButtonPresenter>();

            presenter
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ =>
                {
                    Resume();
                })
                .AddTo(this);
        }
        
        private void StartObservingTapButton()
        {
            // Where runs before ThrottleFirst, so a press refused because the dialog is open or
            // IsCanUseButtonPause is false starts no throttle window. For example, accepted
            // presses at 0s and 0.4s give one pause, and a press at 1.2s can pass again.
            this.OnTapOrEscapeAsObservable()
                .Where(_ => OpenableDialog && this.GetPresenter<IPauseButtonPresenter>().IsCanUseButtonPause)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(isTap =>
                {
                    return this.TapAsObservable()
                        .Take(1)
                        .Select(_ => isTap);
                })
                .Subscribe(isTap =>
                {
                    Pause();
                })
                .AddTo(this);
        }

        private void Pause()
        {
            var presenter = this.GetPresenter<IPauseButtonPresenter>();

            presenter.PauseGame();
            ShowDialog();
        }

        private void Resume()
        {
            // Unity's overloaded == makes a destroyed component compare equal to null, so nothing
            // runs if this button was destroyed before the dialog scene unloaded.
            if (this != null)
            {
                var presenter = this.GetPresenter<IPauseButtonPresenter>();

                presenter.ResumeGame();
                OpenableDialog = true;
                Singleton<EventActivator>.Instance.Activate();
            }
        }
        
        private void ShowDialog()
        {
            OpenableDialog = false;
            var presenter = this.GetPresenter<IPauseButtonPresenter>();
            presenter.OpenDialog(
                DIALOG_TITLE,
                DIALOG_BODY,
                DIALOG_BUTTON_LABEL_FINISH,
                DIALOG_BUTTON_LABEL_CONTINUE,
                () =>
                {
                    // This callback goes with the finish label: it moves to the menu and returns
                    // false. The second callback, for the continue label, only returns true.
                    this.GetPresenter<IPauseButtonPresenter>().MoveToMenu();
                    return false;
                }, 
                () =>
                {
                    return true;
                },
                null,
                true,
                FirebaseAnalytics.Instance.GetPavilionName(),
                this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName
            );
        }
    }
}

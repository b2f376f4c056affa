/*
 * Pause button that, while the game is playing, opens a confirmation dialog on tap or on the
 * Escape key and logs the action to analytics. Opening the dialog toggles the pause state through
 * the resume/pause presenter. When the common dialog scene unloads, the state is toggled back and
 * events are activated again. The first dialog button requests the menu scene; the second only
 * closes the dialog.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.ResumePause.Presentation.Presenter;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using ResumePauseAPI = CAFU.ResumePause.Presentation.Presenter.IResumePausePresenterExtension;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Util;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Soltadex.Presentation.View.Common
{
    public class ButtonResumePause : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Dialog texts, passed to OpenDialog in title, body, first-button and second-button order.
        /// </summary>
        const string DIALOG_TITLE = "かくにん";
        const string DIALOG_BODY = "ゲームをやめる？";
        const string DIALOG_BUTTON_LABEL_MENU = "やめる";
        const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            // IsPlaying is checked when the press happens, and Share multicasts the filtered
            // presses to subscribers.
            var clicked = this.OnPointerDownAsObservable()
                              .Where(_ => this.GetPresenter<CAFU.ResumePause.Presentation.Presenter.IResumePausePresenter>()
                                              .IsPlaying)
                              .Share();
            
            // The dialog opens only on the first tap after a press that passed the filter, so a
            // press made while paused leads to nothing.
            clicked.SelectMany(it => this.TapAsObservable().First())
                .Subscribe(_ =>
                {
                    ShowPauseDialog();
                    FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName,
                        "pause");
                })
                .AddTo(this);

            //For Android
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Where(_ => this.GetPresenter<IPausablePresenter>()
                                .IsPlaying)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    ShowPauseDialog();
                    FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName,
                        "pause_android");
                })
                .AddTo(this);

            // The dialog scene unloading is the resume point: ResumeOrPause reverses the toggle
            // made in ShowPauseDialog.
            this.GetPresenter<IPausablePresenter>()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter<CAFU.ResumePause.Presentation.Presenter.IResumePausePresenter>().ResumeOrPause();
                    EventActivator.Instance.Activate();
                }).AddTo(this);
        }

        /// <summary>
        /// Opens the dialog first and then toggles pause, so the game is paused while the dialog is
        /// shown.
        /// </summary>
        void ShowPauseDialog()
        {
            this.GetPresenter<IDialogControllablePresenter>().OpenDialog(
            DIALOG_TITLE,
            DIALOG_BODY,
            DIALOG_BUTTON_LABEL_MENU,
            DIALOG_BUTTON_LABEL_CONTINUE,
                () =>
                {
                    // The first button leads to the menu scene; both callbacks return true.
                    this.GetPresenter<IPausablePresenter>().TransitionToMenuScene();
                    return true;
                },

                () => { return true; },

                null,

                true,
                 FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>.Instance.GetPavilionName(),
                 this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName
            );
            this.GetPresenter<CAFU.ResumePause.Presentation.Presenter.IResumePausePresenter>().ResumeOrPause();
      }
    }
}

/*
 * Implements the pause control of the silhouette crab scene: a tap or the back key opens a
 * confirmation dialog through the shared presenter, with one button leading to the menu and one to
 * continue. OpenableDialog and the Image's raycastTarget together track whether a dialog is open.
 * Pause and ShowDialog clear both, and Resume restores both and activates the event activator when
 * the presenter reports the common dialog scene unloaded. Once the last timeline starts playing,
 * the button stops taking raycasts and hides itself.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteCrab
{
    public class ButtonPause : UIBehaviour, IButtonView
    {
        private const string DIALOG_TITLE = "かくにん";

        private const string DIALOG_BODY = "ゲームをやめる？";

        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";

        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            base.Start();
            // Subscribing to the last director's play event removes the pause option during the
            // final timeline; only Resume turns raycasting back on.
            this.GetPresenter().GetLastPlayableDirector().OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    GetComponent<Image>().raycastTarget = false;
                    this.Hide();
                })
                .AddTo(this);

            // Throttled to one press per second, and each press waits for a single tap before
            // logging and pausing.
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this
                    .TapAsObservable()
                    .Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("silhouette_crab", "pause");
                    Pause();
                })
                .AddTo(this);

            // The back key counts only while no dialog is open and the button still takes
            // raycasts, and the dialog opens when the tap animation it plays ends.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this
                    .TapAsObservable()
                    .Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("silhouette_crab", "pause_android");
                    Pause();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ =>
                {
                    Resume();
                })
                .AddTo(this);
        }

        private void Pause()
        {
            ShowDialog();
            // Raycasting is cleared after the dialog is requested so further presses on this
            // button are ignored until Resume restores it.
            GetComponent<Image>().raycastTarget = false;
        }

        private void Resume()
        {
            // Unity's overloaded equality makes this false once the component has been destroyed,
            // so an unload reported after destruction does not touch the Image.
            if(this != null)
            {
                OpenableDialog = true;
                GetComponent<Image>().raycastTarget = true;
                Singleton<EventActivator>.Instance.Activate();
            }
        }

        private void ShowDialog()
        {
            // Cleared before the dialog opens, so the back-key filter rejects another request
            // while this one is pending.
            OpenableDialog = false;
            this.GetPresenter()
                .OpenDialog(
                    DIALOG_TITLE,
                    DIALOG_BODY,
                    DIALOG_BUTTON_LABEL_MENU,
                    DIALOG_BUTTON_LABEL_CONTINUE,
                    () =>
                    {
                        this.GetPresenter().TransitionToMenu();
                        return false;
                    },
                    () => true,
                    null,
                    true,
                    FirebaseAnalytics.Instance.GetPavilionName(),
                    "silhouette_crab");
        }
    }
}

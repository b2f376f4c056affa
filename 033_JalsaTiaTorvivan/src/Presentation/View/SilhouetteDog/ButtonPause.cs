/*
 * Pause button for the silhouette dog sequence. A press followed by a tap, or the Escape key, logs
 * an analytics tap and opens a confirm dialog whose first choice goes to the menu. While the
 * dialog is open, OpenableDialog and the image's raycastTarget are both false. When the common
 * dialog scene is unloaded, Resume restores both and activates the EventActivator. Once the last
 * timeline starts playing, the button is hidden and takes no raycasts, which also blocks the
 * Escape path.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDog
{
    public class ButtonPause : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Dialog title, body and the two button labels, passed to OpenDialog in this order.
        /// </summary>
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;

        /// <summary>
        /// False from ShowDialog until Resume, so Escape cannot open a second dialog.
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        protected override void Start()
        {
            base.Start();

            // When the final timeline begins, pausing is shut off by turning off raycasts and
            // hiding the button.
            this.GetPresenter().GetLastPlayableDirector().OnBehaviourPlayAsObservable()
                .Subscribe(_ => 
                {
                    GetComponent<Image>().raycastTarget = false;
                    this.Hide();
                })
                .AddTo(this);

            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("silhouette_dog", "pause", new FirebaseAnalytics<FirebaseAnalytics>.Parameter[]{});
                    Pause();
                })
                .AddTo(this);

            // Escape is ignored while a dialog is open or while raycasts are off, for example
            // during the final timeline or between Pause and Resume.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("silhouette_dog", "pause_android", new FirebaseAnalytics<FirebaseAnalytics>.Parameter[]{});
                    Pause();
                })
                .AddTo(this);

            // Unloading the dialog scene is the only shown path that calls Resume.
            this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => Resume())
                .AddTo(this);
        }

        private void Pause()
        {
            this.ShowDialog();
            GetComponent<Image>().raycastTarget = false;
        }

        private void Resume()
        {
            // Unity's overloaded equality makes this false once the component is destroyed, so a
            // dialog scene unloading after that changes nothing here.
            if(this != null) { 
                this.OpenableDialog = true;
                GetComponent<Image>().raycastTarget = true;
                Singleton<EventActivator>.Instance.Activate();
            }
        }

        private void ShowDialog()
        {
            this.OpenableDialog = false;

            // The first callback starts the move to the menu and returns false; the second only
            // returns true.
            this.GetPresenter().OpenDialog(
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
                FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(),
                "silhouette_dog"
            );
        }
    }
}

/*
 * Opens a quit-or-continue confirmation dialog when the pause button is tapped or Escape is
 * pressed, and restores the button when the common dialog scene unloads. Image.raycastTarget
 * serves as the button's enabled flag: it is cleared while the dialog is open and once the last
 * timeline starts, and the Escape path checks it. OpenableDialog is cleared when the dialog opens
 * and set again in Resume, so Escape cannot open a second dialog. Both input paths log a tap event
 * to Firebase Analytics under different labels before pausing.
 */
using CAFU.Music.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDuck
{
    /// <summary>
    /// pause
    /// </summary>
    public class ButtonPause : UIBehaviour, IButtonView
    {
        /// <summary>
        /// True while no dialog is open. Only the Escape path reads it, because pointer taps are
        /// already blocked by raycastTarget.
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        #region Dialog

        /// <summary>
        /// Title and body text passed to OpenDialog.
        /// </summary>
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";

        /// <summary>
        /// The quit label goes with the first OpenDialog callback, which leads to the menu; the
        /// continue label goes with the second.
        /// </summary>
        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        #endregion

        /// <summary>
        /// Subscribes to four streams, all disposed with this component via AddTo: the last
        /// timeline's start, pointer taps, the Escape key and the unloading of the common dialog
        /// scene.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // タイムラインが始まったらボタンを非表示に
            this.GetPresenter().GetLastPlayableDirector()
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    // Clearing raycastTarget stops pointer hits on the Image and makes the Escape
                    // filter reject presses, so pausing is unavailable once the last timeline
                    // plays.
                    this.GetComponent<Image>().raycastTarget = false;
                    ButtonViewExtension.Hide(this);
                }).AddTo(this);

            // ボタンタップ1秒後にポーズ表示
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1)) // 1秒はタップ出来ないようにする
                .SelectMany(_ => ButtonViewExtension.TapAsObservable(this).Take(1))
                .Subscribe(_ =>
                {
                    // A pointer tap reaches this point only outside the one-second throttle window
                    // and after the first tap-animation emission, because of Take(1).
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "silhouette_duck",
                        "pause"
                    );
                    this.Pause();
                })
                .AddTo(this);
            
            // Escape is accepted only while no dialog is open and the button is still
            // hit-testable. It is then throttled to one press per second and runs through the same
            // tap animation as a pointer tap.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.OpenableDialog)
                .Where(_ => this.GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(1)) // 1秒はタップ出来ないようにする
                .SelectMany(_ => ButtonViewExtension.TapAsObservable(this).Take(1))
                .Subscribe(_ =>
                {
                    // Logged under its own label so that Escape pauses can be told apart from
                    // pointer taps.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "silhouette_duck",
                        "pause_android"
                    );
                    this.Pause();
                })
                .AddTo(this);
            
            // Resume runs each time the common dialog scene unloads, whichever dialog button
            // closed it.
            this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => this.Resume())
                .AddTo(this);

        }

        /// <summary>
        /// ポーズを表示する
        /// </summary>
        private void Pause()
        {
            // The dialog opens first. Clearing raycastTarget afterwards makes further taps on the
            // button ignored while the dialog is open.
            ShowDialog();
            GetComponent<Image>().raycastTarget = false;
        }

        /// <summary>
        /// ポーズを解除する
        /// </summary>
        private void Resume()
        {
            // Unity's overloaded equality makes this true once the component has been destroyed,
            // so a late dialog-unload event does not touch a destroyed object.
            if (this == null) return;
            OpenableDialog = true;
            this.GetComponent<Image>().raycastTarget = true;
            // Turns the shared EventActivator back on. It is the same singleton that the next and
            // prev buttons use.
            Singleton<EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// ダイアログを表示する
        /// </summary>
        private void ShowDialog()
        {
            // Cleared before the dialog opens, so a rapid Escape press cannot queue a second
            // dialog.
            OpenableDialog = false;
            // The last two arguments are the pavilion name from the analytics helper and this
            // scene's label.
            this.GetPresenter().OpenDialog(
                DIALOG_TITLE,
                DIALOG_BODY,
                DIALOG_BUTTON_LABEL_MENU,
                DIALOG_BUTTON_LABEL_CONTINUE,
                () =>
                {
                    // Quitting goes to the menu. This callback returns false, while the continue
                    // callback returns true.
                    this.GetPresenter().TransitionToMenu();
                    return false;
                },
                () => true,
                null,
                true,
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                "silhouette_duck"
            );
        }
    }
}

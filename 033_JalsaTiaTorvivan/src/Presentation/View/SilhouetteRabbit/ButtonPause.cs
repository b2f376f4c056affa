/*
 * A pause button that opens a quit-or-continue dialog through the presenter, from a tap or the
 * Escape key. Each path is logged to analytics and throttled to one per second. While the dialog
 * is open, OpenableDialog is false and the image's raycastTarget is off, so neither path can open
 * it twice. When the common dialog scene unloads, Resume turns both back on and reactivates the
 * EventActivator. Once the last timeline starts playing, the button stops taking raycasts and
 * hides.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using Object = UnityEngine.Object;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteRabbit
{
    public class ButtonPause : UIBehaviour, IButtonView
    {
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;
        
        /// <summary>
        /// Set to false by ShowDialog and back to true by Resume; only the Escape path checks it,
        /// while taps are blocked through raycastTarget instead.
        /// </summary>
        private bool OpenableDialog { get; set; } = true;
        
        protected override void Start()
        {
            base.Start();
            // After the last timeline starts, raycastTarget stays off, so the Escape path's
            // raycastTarget check also stops pausing.
            this
                .GetPresenter()
                .GetLastPlayableDirector()
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    GetComponent<Image>().raycastTarget = false;
                    this.Hide();
                })
                .AddTo(this);
            
            // Waits for the first TapAsObservable value after an accepted press before logging and
            // pausing.
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("silhouette_rabbit", "pause");

                    Pause();
                })
                .AddTo(this);

            // The Escape path plays the button's tap animation and pauses when it ends, and it is
            // logged under its own event name.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => OpenableDialog)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("silhouette_rabbit", "pause_android");
                    
                    Pause();
                })
                .AddTo(this);

            // Closing the dialog with either button unloads the dialog scene, which is the only
            // path back to Resume.
            this.GetPresenter()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ =>
                {
                    Resume();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Runs after ShowDialog, so taps and Escape are ignored until Resume.
        /// </summary>
        private void Pause()
        {
            ShowDialog();
            GetComponent<Image>().raycastTarget = false;
        }

        private void Resume()
        {
            // The cast makes the comparison use Unity's equality, which treats a destroyed
            // component as null. This skips the work if the view is gone by the time the dialog
            // scene unloads, for example after moving to the menu.
            if (this != (Object)null)
            {
                OpenableDialog = true;
                GetComponent<Image>().raycastTarget = true;
                    
                EventActivator.Instance.Activate();
            }
        }

        private void ShowDialog()
        {
            OpenableDialog = false;
            
            // The first callback, for the quit label, calls TransitionToMenu and returns false.
            // The second, for continue, only returns true. These return values go back to the
            // dialog code.
            this.GetPresenter().OpenDialog(DIALOG_TITLE, DIALOG_BODY, DIALOG_BUTTON_LABEL_MENU,
                DIALOG_BUTTON_LABEL_CONTINUE, () =>
                {
                    this.GetPresenter().TransitionToMenu();
                    return false;
                }, () => true, null, true,
                FirebaseAnalytics.Instance.GetPavilionName(), "silhouette_rabbit");
        }
    }
}

/*
 * Opens a quit-or-continue dialog while the game timer is running, from either a tap or the Escape
 * key. Both paths throttle to one trigger per second and require OpenableDialog and a playing
 * timer. Each then waits for the next tap on this button before pausing and calling ShowDialog.
 * The Escape path also needs the Image to be a raycast target, and it logs an analytics tap.
 * ShowDialog clears OpenableDialog, and Resume sets it back when the presenter reports the common
 * dialog scene unloading, so only one dialog is open at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Extension;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Routing.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Utility;

namespace JalsaTia.Norterel.Presentation.View.Common {
    /// <summary>
    /// 一時停止ボタン / Pause button
    /// </summary>
    public class PauseButton : UIBehaviour,
            IButtonView {
        /// <summary>
        /// Shared gate for both pause streams and for ShowDialog; it is true at start and false
        /// while a dialog is open.
        /// </summary>
        private bool OpenableDialog {
            get;
            set;
        } = true;

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // イベント有効化ハンドラの登録
            this.RegisterEventActivationHandler(true);

            // 一時停止 / Pause
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1.0))
                .Where(
                    _ => OpenableDialog
                )
                .Where(
                    _ => this.GetPresenter<ITimerPresenter>().IsPlayingTimer()
                )
                .SelectMany(
                    _ => this
                            .TapAsObservable()
                            .Take(1)
                )
                .Subscribe(
                    _ => {
                        // Pause runs before the flag check inside ShowDialog, so the game is
                        // paused even when ShowDialog returns early.
                        Pause();
                        ShowDialog();
                    }
                )
                .AddTo(this);

            // バックキーでの一時停止 / Pause with the back key
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Where(
                    _ => GetComponent<Image>().raycastTarget
                )
                .ThrottleFirst(TimeSpan.FromSeconds(1.0))
                .Where(
                    _ => OpenableDialog
                )
                .Where(
                    _ => this.GetPresenter<ITimerPresenter>().IsPlayingTimer()
                )
                .SelectMany(
                    _ => this
                            .TapAsObservable()
                            .Take(1)
                )
                .Subscribe(
                    _ => {
                        // Same order as the tap path; the analytics event is logged after the
                        // dialog call has been made.
                        Pause();
                        ShowDialog();

                        // Firebase Analytics
                        FirebaseAnalytics.Instance.LogEventTap(
                            this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName,
                            "pause_android"
                        );
                    }
                )
                .AddTo(this);

            // 再開 / Resume
            this.GetPresenter<IPausablePresenter>()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(
                    _ => Resume()
                )
                .AddTo(this);
        }

        /// <summary>
        /// 一時停止 / Pause
        /// </summary>
        private void Pause() {
            this.GetPresenter<IPausablePresenter>()
                .Pause();
        }

        /// <summary>
        /// 選択のダイアログを表示 / Show the dialog for the option
        /// </summary>
        private void ShowDialog() {
            // The flag is checked again here because it may change between the pointer-down filter
            // and the tap that fires the subscription.
            if(!OpenableDialog) {
                return;
            }
            // The flag is cleared before the dialog opens, so any later trigger is filtered out
            // until Resume sets it back.
            OpenableDialog = false;

            // Quit starts the transition to the title and returns false; continue returns true and
            // does nothing else. The last two arguments pass the pavilion and scene names for
            // analytics.
            this.GetPresenter<IPausablePresenter>()
                .OpenDialog(
                    "かくにん",
                    "ゲームをやめる？",
                    "やめる",
                    "つづける",
                    () => {
                        // 終了する / Quit
                        this.GetPresenter<IPausablePresenter>()
                            .TransitionToTitle();
                        return false;
                    },
                    () => {
                        // つづける / continue
                        return true;
                    },
                    null,
                    true,
                    FirebaseAnalytics.Instance.GetPavilionName(),
                    this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName
                );
        }

        /// <summary>
        /// 再開 / Resume
        /// </summary>
        private void Resume() {
            // The flag is re-armed and events are reactivated first. The presenter resume call is
            // skipped when the presenter is not an IResumePausePresenter, since the as cast then
            // yields null.
            OpenableDialog = true;
            EventActivator.Instance.Activate();

            (this.GetPresenter<IPausablePresenter>() as IResumePausePresenter)
                ?.Resume();
        }
    }
}

/*
 * Pause button that pauses the game through the presenter on a tap or Escape press and opens a
 * confirmation dialog. The dialog's positive button moves to the menu. OpenableDialog is cleared
 * when the dialog opens and restored only in Resume, which runs when the presenter reports that
 * the common dialog scene has unloaded, so repeated presses cannot stack dialogs. Unlike the back
 * buttons, this subscription stays alive for repeated use, and ThrottleFirst limits accepted
 * presses to one per second.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Common
{
    /// <summary>
    /// ポーズボタン
    /// </summary>
    public class ButtonPause : UIBehaviour, IButtonView
    {
        // ----------------------------
        // 定数
        // ----------------------------

        private const string DIALOG_TITLE = "かくにん";

        private const string DIALOG_BODY = "ゲームをやめる？";

        private const string DIALOG_BUTTON_LABEL_FINISH = "やめる";

        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        /// <summary>
        /// Throttle window in seconds: after one press passes, any further press within 1 second is
        /// dropped even if OpenableDialog is already true again.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        // ----------------------------
        // 変数
        // ----------------------------

        /// <summary>
        /// ダイアログを開けるかどうか
        /// ダイアログ表示動作中はボタンを機能させない
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        // ----------------------------
        // 初期化
        // ----------------------------

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(includeChildren: true);
            this.StartObservingTapButton();

            // Resume is driven by the dialog scene unloading rather than by the button callbacks
            // passed in ShowDialog.
            this.GetPresenter<IPauseButtonPresenter>()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => this.Resume())
                .AddTo(this);
        }

        // ----------------------------
        // 監視
        // ----------------------------

        private void StartObservingTapButton()
        {
            // Where sits before ThrottleFirst, so presses blocked by an open dialog do not start a
            // throttle window.
            this.OnTapOrEscapeAsObservable()
                .Where(_ => this.OpenableDialog)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(isTap => this.TapAsObservable().Take(1).Select(_ => isTap))
                .Subscribe(isTap => 
                {
                    var presenter = this.GetPresenter<IPauseButtonPresenter>();
                    FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        sceneName: presenter.AnalyticsSceneName, 
                        item: isTap ? "pause" : "pause_android"
                    );
                    this.Pause();
                })
                .AddTo(this);
        }

        // ----------------------------
        // ポーズ操作
        // ----------------------------

        /// <summary>
        /// ポーズ状態にします
        /// </summary>
        private void Pause()
        {
            // The game is paused before the dialog is requested, so gameplay is already stopped
            // when the dialog appears.
            this.GetPresenter<IPauseButtonPresenter>().PauseGame();
            this.ShowDialog();
        }

        /// <summary>
        /// ゲームを再開します
        /// </summary>
        private void Resume()
        {

            // viewが見えないものになってないかチェック、保険をかけておく
            if (this != null)
            {
                // Resuming the game, reopening the gate and calling Activate on the shared
                // EventActivator all happen together on every resume. Unity's overloaded null
                // check above skips them once this object has been destroyed.
                this.GetPresenter<IPauseButtonPresenter>().ResumeGame();
                this.OpenableDialog = true;
                Singleton<EventActivator>.Instance.Activate();
            }
        }

        // ----------------------------
        // ダイアログ表示
        // ----------------------------

        /// <summary>
        /// 確認ダイアログを出します
        /// </summary>
        private void ShowDialog()
        {
            // The gate is cleared before the presenter opens the dialog, so any press handled
            // during the open call is already filtered out.
            this.OpenableDialog = false;
            
            this
                .GetPresenter<IPauseButtonPresenter>()
                .OpenDialog(
                    title: DIALOG_TITLE,
                    body: DIALOG_BODY,
                    buttonPositive: DIALOG_BUTTON_LABEL_FINISH,
                    buttonNegative: DIALOG_BUTTON_LABEL_CONTINUE,
                    onTapButtonPositive: () => 
                    {
                        // The positive callback moves to the menu and returns false, while the
                        // negative callback only returns true. OpenDialog receives these values.
                        this.GetPresenter<IPauseButtonPresenter>().MoveToMenu();
                        return false;
                    },
                    onTapButtonNegative: () => true, onClose: null,
                    pavilionName: FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                    triggerName: this.GetPresenter<IPauseButtonPresenter>().AnalyticsSceneName
                );
        }
    }
}

/*
 * Pause button for the kick-shoe menu, which opens a confirm dialog offering to quit to the menu
 * or carry on. Pointer taps and the Escape key both end in Pause, each throttled to one press per
 * second and completed only when a tap is observed. OpenableDialog and the image's raycastTarget
 * are the shared gates. Opening the dialog clears OpenableDialog, and unloading the dialog scene
 * sets it back and reactivates events. Character selection hides the button and clears
 * raycastTarget.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeMenu
{
    /// <summary>
    /// [View] ポーズボタン
    /// </summary>
    public class ButtonPause : UIBehaviour, IButtonView
    {
        private const string DIALOG_TITLE = "かくにん";
        private const string DIALOG_BODY = "ゲームをやめる？";
        private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
        private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";

        /// <summary>
        /// ボタン無効化有効化に使用するの時間:秒
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        /// <summary>
        /// 外部イベントでポーズ画面を開くかどうか
        /// </summary>
        private bool OpenableDialog { get; set; } = true;

        /// <summary>
        /// 生成時に一度だけ呼ばれるメソッド
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // Unlike ButtonCharacter, this button registers its activation handler at once rather
            // than waiting for a timeline to stop.
            this.RegisterEventActivationHandler();

            // タップ時ポーズ表示
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)) // 押下多重対策
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => 
                {
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_menu", "pause");
                    Pause();
                })
                .AddTo(this);

            // esc押下でタップ判定と同じ
            this.OnKeyDownAsObservable(KeyCode.Escape)         
                .Where(_ => OpenableDialog)
                .Where(_ => this.GetComponent<UnityEngine.UI.Image>().raycastTarget)
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)) // 押下多重対策
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // Escape is honoured only while no dialog is open and the image still takes
                    // raycasts. Once character selection clears raycastTarget, the key no longer
                    // pauses.
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_menu", "pause_android");
                    Pause();
                })
                .AddTo(this);

            // キャラセレ中にポーズボタンを消す
            this.GetPresenter().OnSelectCharacterAsObservable()
                .Subscribe(_ =>
                {
                    this.Hide();
                    GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
                })
                .AddTo(this);

            // 共通ダイアログ閉じた時にポーズを戻す
            this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => Resume())
                .AddTo(this);
        }

        /// <summary>
        /// ポーズ
        /// </summary>
        private void Pause()
        {
            ShowDialog();
        }

        /// <summary>
        /// ポーズ解除
        /// </summary>
        private void Resume()
        {
            OpenableDialog = true;
            EventActivator.Instance.Activate();
        }

        /// <summary>
        /// ダイアログ表示
        /// </summary>
        private void ShowDialog()
        {
            OpenableDialog = false;
            // The first callback starts the menu transition and returns false; the second just
            // returns true. Resume is called from neither callback, but from the dialog-scene
            // unload event subscribed in Start.
            this.GetPresenter().OpenDialog(DIALOG_TITLE, DIALOG_BODY, DIALOG_BUTTON_LABEL_MENU, DIALOG_BUTTON_LABEL_CONTINUE,
                () => 
                {
                    this.GetPresenter().TransitionToMenu();
                    return false;
                }, () => true, null, true,
                FirebaseAnalytics.Instance.GetPavilionName(), "kick_shoe_menu");
        }
    }
}

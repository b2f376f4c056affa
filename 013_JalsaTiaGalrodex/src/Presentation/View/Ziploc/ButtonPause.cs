/*
 * Pauses the ziploc game and opens a confirm dialog that offers to quit to the menu or to
 * continue, from either a press on this button or the Escape key. DialogOpened is set when the
 * dialog opens and cleared when the presenter reports that the common dialog scene has unloaded,
 * which stops Escape from opening a second dialog. When the dialog is hidden, the event activator
 * is enabled again and the game resumes.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using System;
using UniRx.Triggers;
using UniRx;
using UnityModule;
using UnityEngine.UI;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// ポーズが押されたときの挙動
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class ButtonPause : UIBehaviour, IButtonView
    {
        /// <summary>
        /// ダイアログのタイトル
        /// </summary>
        const string DialogTitle = "かくにん";

        /// <summary>
        /// ダイアログの本文
        /// </summary>
        const string DialogBody = "ゲームをやめる？";

        /// <summary>
        /// ダイアログボタンのラベル
        /// </summary>
        const string DialogButtonLabelMenu = "やめる";

        /// <summary>
        /// ダイアログボタンのラベル
        /// </summary>
        const string DialogButtonLabelContinue = "つづける";

        /// <summary>
        /// ボタンが有効になるまでの秒数
        /// </summary>
        const float DurationSecondsActiveButton = 1f;

        Image Image { get; set; }

        /// <summary>
        /// True from Pause until the common dialog scene unloads; only the Escape path checks it.
        /// </summary>
        bool DialogOpened { get; set; }

        /// <summary>
        /// Start
        /// </summary>
        protected override void Start()
        {
            base.Start();

            Image = GetComponent<Image>();

            this.RegisterEventActivationHandler();

            // ボタンが押されたとき
            this
            .OnPointerDownAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(DurationSecondsActiveButton))
            .Do(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                FirebaseAnalytics.Instance.LogEventTap("ziploc", "pause");
                Pause();
            }).AddTo(this);

            // ショートカットキーを押下
            this
            .OnKeyDownAsObservable(KeyCode.Escape)
            .Where(_ => Image.raycastTarget)
            .Where(_ => !DialogOpened)
            .Where(_ => this.GetPresenter().GameStarted)
            .ThrottleFirst(TimeSpan.FromSeconds(DurationSecondsActiveButton))
            .Do(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                FirebaseAnalytics.Instance.LogEventTap("ziploc", "pause_android");
                Pause();
            }).AddTo(this);

            this
            .GetPresenter()
            .OnUnloadCommonDialogSceneAsObservable()
            .Subscribe(_ =>
            {
                DialogOpened = false;
            })
            .AddTo(this);
        }

        /// <summary>
        /// Marks the dialog as open before pausing the game and opening it.
        /// </summary>
        void Pause()
        {
            DialogOpened = true;

            this
            .GetPresenter()
            .Pause();

            // After the four labels come three callbacks. The first goes back to the menu, calls
            // Pause on the presenter again and returns false. The second returns true. The third
            // looks up the presenter registered as Common_Dialog and, once that dialog is hidden,
            // reactivates the shared EventActivator and resumes the game.
            this.GetPresenter().OpenDialog(DialogTitle, DialogBody, DialogButtonLabelMenu, DialogButtonLabelContinue,
                () =>
                {
                    this.GetPresenter().GoBackToMenu();
                    this.GetPresenter().Pause();
                    return false;
                },
                () => true,
                () =>
                {
                    var presenter = PresenterContainer.Instance.GetPresenter<DialogPresenter>("Common_Dialog");
                    presenter.OnHiddenAsObservable()
                    .Subscribe(__ =>
                    {
                        Singleton<EventActivator>.Instance.Activate();
                        this.GetPresenter().Resume();
                    }).AddTo(this);
                },
                true,
                FirebaseAnalytics.Instance.GetPavilionName(),
                "ziploc");
        }
    }
}

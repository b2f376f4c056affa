/*
 * Shows or hides the wrap tutorial's close button through Animator triggers, and turns a tap or an
 * Escape press on it into a logged close request to the presenter. On start the button is shown at
 * once if the presenter reports the tutorial was already watched; otherwise it is hidden until the
 * presenter signals the end of the explanation dialog. Every subscription is tied to this
 * component's lifetime through AddTo.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx.Triggers;
using UniRx;
using JalsaTia.Galrodex.Presentation.Presenter;
using UnityModule;
using UnityEngine.UI;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Galrodex.Presentation.View.WrapTutorial
{
    /// <summary>
    /// チュートリアルクローズボタン
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Image))]
    public class TutorialCloseButton : UIBehaviour, IButtonView
    {
        Animator Animator { get; set; }
        Image Image { get; set; }

        /// <summary>
        /// Start
        /// </summary>
        override protected void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            // Both components must be fetched before the first Toggle call below, because Toggle
            // reads Animator.
            Animator = GetComponent<Animator>();
            Image = GetComponent<Image>();

            Toggle(this.GetPresenter<IAdditiveTutorialPresenter>().HasWatchedTutorial(SceneName.Wrap_Tutorial));

            // 説明ダイアログ終了時
            this.GetPresenter().OnEndTutorialAsObservable
            .Subscribe(_ => {
                Toggle(true);
            }).AddTo(this);

            // タップ後、スワイプされずにタップイベントが発火したとき
            this
            .OnPointerDownAsObservable()
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                FirebaseAnalytics.Instance.LogEventTap("wrap_tutorial", "close");
                this.GetPresenter().OnClickCloseButton();
            }).AddTo(this);

            // ショートカットキーを押下
            this
            .OnKeyDownAsObservable(KeyCode.Escape)
            .Where(_ => Image.raycastTarget)
            .SelectMany(_ => this.TapAsObservable().First())
            .Subscribe(_ => {
                FirebaseAnalytics.Instance.LogEventTap("wrap_tutorial", "close_android");
                this.GetPresenter().OnClickCloseButton();
            }).AddTo(this);
        }

        /// <summary>
        /// Fires the Show or Hide trigger unless layer 0 is already in the state of that name, so
        /// repeated calls leave no pending trigger; for example, Toggle(true) while in Show returns
        /// at once.
        /// </summary>
        void Toggle(bool show)
        {
            var triggerName = show ? "Show" : "Hide";
            var currentState = Animator.GetCurrentAnimatorStateInfo(0).IsName(triggerName);
            if (currentState)
            {
                return;
            }
            Animator.SetTrigger(triggerName);
        }
    }
}

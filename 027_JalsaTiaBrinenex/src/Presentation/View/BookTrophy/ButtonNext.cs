/*
 * Next-page button for the two-page trophy book: throttled pointer-downs each wait for one tap
 * that logs a next event and moves the presenter forward. Page changes keep the button active only
 * on page 1.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.BookTrophy
{
    public class ButtonNext : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Presses within 1.5 s of an accepted one are dropped; for example, with presses at 0 s
        /// and 0.8 s only the first turns the page.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.5f;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // タップ時
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(withSound: true, handleEventActivation: false).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_trophy", item: "next");
                    this.GetPresenter().OnClickButtonNext();
                });

            // ページ変更
            this.GetPresenter()
                .OnChangeAsObservable()
                .Subscribe(page => gameObject.SetActive(page == 1));

        }
    }

}

/*
 * Next-page button for the seal book: throttled pointer-downs each wait for one tap, which logs a
 * next event and asks the presenter to advance.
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

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class ButtonNext : UIBehaviour, IButtonView
    {
        /// <summary>
        /// After an accepted press, further pointer-downs are ignored for 1.5 s: presses at 0 s and
        /// 1.0 s give one page turn, and one at 1.6 s gives a second.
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
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_seal", item: "next");
                    this.GetPresenter().OnClickButtonNext();
                });

            // ページ変更
            this.GetPresenter()
                .OnChangeAsObservable()
                .Subscribe(x =>
                {
                    // Active only while the page is below 5, so pages 1 to 4 show the button and
                    // page 5 hides it.
                    gameObject.SetActive(x < 5);
                });

        }

    }

}

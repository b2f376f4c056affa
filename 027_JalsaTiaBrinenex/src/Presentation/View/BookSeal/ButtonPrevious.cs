/*
 * Previous-page button for the seal book, mirroring the next button: throttled pointer-downs each
 * wait for one tap, which logs a prev event and asks the presenter for the previous page. Page
 * changes keep the button active only on pages above 1, so the first page has none.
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
    public class ButtonPrevious : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Pointer-downs within 1.5 s of an accepted one are dropped, so a quick double press turns
        /// back only one page.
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
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_seal", item: "prev");
                    this.GetPresenter().OnClickButtonPrevious();
                });

            // ページ変更
            this.GetPresenter()
                .OnChangeAsObservable()
                .Subscribe(x => gameObject.SetActive(x > 1));
        }

    }
}

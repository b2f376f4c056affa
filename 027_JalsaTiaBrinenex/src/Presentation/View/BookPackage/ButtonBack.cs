/*
 * Back button of the book-package screen. A tap, or the Escape key, logs an analytics tap and
 * calls the presenter's OnClickButtonBack.
 */
using UnityEngine.EventSystems;
using UniRx;
using UnityEngine;
using UnityModule;
using JalsaTia.Brinenex.Utility;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.BookPackage
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // ================================================================ Unity Event

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Button
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // Each pointer-down waits for exactly one following tap (Take(1)), so one
                    // press produces at most one back action.
                    FirebaseAnalytics.Instance.LogEventTap("book_package", "back");
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);
            // Escape presses are skipped while this object's Image has raycastTarget false. First
            // takes the first Escape that arrives after that, and SelectMany then forwards every
            // later tap, each one logged as back_android.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !GetComponent<UnityEngine.UI.Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("book_package", "back_android");
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);
        }
    }
}

/*
 * Back button for the seal book: a pointer-down followed by one tap logs a back event and asks the
 * shared presenter to go back. An Escape key press can trigger the same back action, logged under
 * its own analytics item so the two paths are told apart.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // タップ時
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_seal", item: "back");
                    this.GetPresenter().OnClickButtonBack();
                });

            // Android の戻るボタンを押した時
            this.OnKeyDownAsObservable(KeyCode.Escape)
                // 最初の Escape だけ無視する
                .SkipWhile(_ => this.GetComponent<Image>().raycastTarget == false)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    // Escape presses are skipped while the button's Image has raycastTarget false.
                    // First takes the next press and ends the key stream, so this path is armed
                    // only once, and AddTo disposes the subscription with this component.
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_seal", item: "back_android");
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);

        }
    }
}

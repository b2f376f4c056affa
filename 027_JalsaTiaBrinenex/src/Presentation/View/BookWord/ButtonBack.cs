/*
 * Back button for the word book, following the same pattern as the other books. A pointer-down
 * followed by one tap logs a back event and calls the presenter's OnClickButtonBack. An Escape
 * press can do the same under its own analytics item.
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

namespace Presentation.View.BookWord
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
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_word", item: "back");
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
                    // Escape presses that arrive while the Image's raycastTarget is false are
                    // skipped. First takes the next one and completes the key stream, and AddTo
                    // ends the subscription with this component.
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_word", item: "back_android");
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);

        }
    }
}

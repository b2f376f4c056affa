/*
 * Back button for the trophy book, built like the seal book's. A pointer-down followed by one tap
 * logs a back event and asks the trophy presenter to return. An Escape press can trigger the same
 * action under a separate analytics item.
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

namespace JalsaTia.Brinenex.Presentation.View.BookTrophy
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
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_trophy", item: "back");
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
                    // Escape presses are skipped while the Image's raycastTarget is false. First
                    // then takes the next one and ends the key stream, and AddTo disposes the
                    // subscription with the component.
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_trophy", item: "back_android");
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);

        }
    }
}

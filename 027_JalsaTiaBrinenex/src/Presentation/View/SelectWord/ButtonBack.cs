/*
 * Sends the word selection screen back through the presenter. This can happen from a tap on the
 * button or from the Escape key, and each route logs its own tap event.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityModule.Event.UIEvent;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine.UI;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Brinenex.Presentation.View.SelectWord
{
    public class ButtonBack : UIBehaviour, IView, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            // Each pointer down waits for one tap, so a press and its release make one back
            // action.
            this.OnPointerDownAsObservable().SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("select_word", "back");
                    this.GetPresenter().OnClickButtonBack();
                });
            // Escape presses are ignored while this Image has raycasts turned off. The first press
            // after that is taken on its own, and every tap emitted from then on calls
            // OnClickButtonBack.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => GetComponent<Image>().raycastTarget == false) // 遷移時のタッチ禁止で処理を走らせたくないので
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("select_word", "back_android");
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);
        }
    }
}

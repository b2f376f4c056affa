/*
 * Sends the GameTheme back action to the presenter when the button is tapped or Escape is pressed.
 * Each path is logged with its own analytics event name.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Extension;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Resource;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameTheme
{
    /// <summary>
    /// GameTheme 戻るボタン
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);

            // Every pointer down waits for one tap, so each down-and-tap pair triggers
            // OnClickButtonBack.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("game_theme", "back");
                    
                    this.GetPresenter().OnClickButtonBack();
                });

            // Escape presses are skipped until the Image's raycastTarget is on. First() then keeps
            // just one press, and the TapAsObservable that follows it drives the back action.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("game_theme", "back_android");
                    
                    this.GetPresenter().OnClickButtonBack();
                })
                .AddTo(this);
        }
    }
}

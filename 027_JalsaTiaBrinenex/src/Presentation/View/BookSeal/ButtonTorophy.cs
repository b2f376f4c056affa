/*
 * Trophy button on the seal book screen: each pointer-down waits for one tap, then logs a trophy
 * tap and asks the presenter to open the trophies.
 */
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
    public class ButtonTorophy : UIBehaviour, IButtonView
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
                    // The analytics event is sent before the presenter call, so it is logged ahead
                    // of any navigation that follows.
                    FirebaseAnalytics.Instance.LogEventTap(sceneName: "book_seal", item: "trophy");
                    this.GetPresenter().OnClickButtonTrophy();
                });
        }

    }
}

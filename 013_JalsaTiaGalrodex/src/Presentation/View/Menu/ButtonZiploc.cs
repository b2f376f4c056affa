/*
 * Main menu Ziploc button: each pointer down waits for one tap from TapAsObservable. That tap logs
 * a "menu"/"ziploc" tap to analytics and asks the menu presenter to handle the click. The
 * subscription is disposed with this component.
 */
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Menu {
    /// <summary>
    /// メインメニューのジップロックボタンのUI
    /// </summary>
    public class ButtonZiploc : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("menu", "ziploc");
                    this.GetPresenter().OnClickButtonZiploc();
                })
                .AddTo(this);
        }
    }
}

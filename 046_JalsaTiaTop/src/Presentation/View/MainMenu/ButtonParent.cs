/*
 * Parent-facing menu button. It registers for event activation, throttles pointer downs to one per
 * second, and lets each accepted press wait for one tap with sound before calling
 * OnTapButtonParent.
 */
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Top.Presentation.View.MainMenu;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Top.Presentation.View.MainMenu
{
    public class ButtonParent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonParent());
        }
    }
}

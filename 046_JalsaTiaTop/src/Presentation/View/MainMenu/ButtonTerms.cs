/*
 * Terms button in the main menu. Pointer downs are throttled to one per second, and each accepted
 * press waits for one tap with sound before calling OnTapButtonTerms.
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
    public class ButtonTerms : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonTerms());
        }
    }
}

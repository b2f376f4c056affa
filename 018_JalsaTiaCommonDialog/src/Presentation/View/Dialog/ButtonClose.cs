/*
 * Turns a tap on the close button into the presenter's OnTapButtonClose.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            // Each pointer-down waits for a single tap emission before calling the presenter.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonClose());
        }
    }
}

/*
 * Close button: after the pointer goes down, each following tap asks the presenter to log the
 * close tap and begin hiding and unloading the gate.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ => this.GetPresenter().OnTapButtonClose());
        }
    }
}

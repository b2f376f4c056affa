/*
 * Rack back button that hides itself once all subject foods are picked. Do clears the presenter's
 * ButtonBackEnabled flag before Hide runs, so the flag is already off when the button disappears.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using UnityModule;
using JalsaTia.Life.Presentation.Presenter;
using JalsaTia.Life.Domain.Model;

using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Life.Presentation.View.Component;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Rack
{
    public class ButtonBack : Component.ButtonBack
    {
        protected override void Start() 
        {
            base.Start();
            StartObservingOnFinishPickingFood();
        }

        void StartObservingOnFinishPickingFood()
        {
            this.GetPresenter().OnFinishPickingAllFoodsObservable()
                    .Do(_ => this.GetPresenter().ButtonBackEnabled = false)
                    .Subscribe(_ => this.Hide())
                    .AddTo(this);
        }
    }
}

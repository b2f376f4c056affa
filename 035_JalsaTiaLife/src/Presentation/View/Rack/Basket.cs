/*
 * Forwards 2D trigger contacts on the basket to the presenter. Entering calls DroppingFoodToBasket
 * and leaving calls LeavingFoodFromBasket. Both subscriptions end when this object is destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Presentation.View.Rack
{
    public class Basket : UIBehaviour, IView
    {
        protected override void Start() 
        {
            base.Start();
            StartObservingTriggerEnter();
        }

        void StartObservingTriggerEnter()
        {
            this.OnTriggerEnter2DAsObservable()
                .Subscribe(_ => this.GetPresenter().DroppingFoodToBasket())
                .AddTo(this);

            this.OnTriggerExit2DAsObservable()
                .Subscribe(_ => this.GetPresenter().LeavingFoodFromBasket())
                .AddTo(this);
        }
    }
}

/*
 * Builds order views from order models sent by the presenter. The first model creates no child.
 * Instead, order 0 is stepped through four states at 0.1-second spacing. Each later model
 * instantiates OrderPrefab as a child view bound to that model.
 */
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UnityEngine;
using JalsaTia.PribeTia.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class Orders : MonoBehaviour, IView
    {
        [SerializeField]
        private GameObject orderPrefab = default;

        private GameObject OrderPrefab => orderPrefab;

        private void Start()
        {
            this.GetPresenter().OnAddOrderModelAsObservable()
                .Take(1)
                .Subscribe((model)=> {
                    // The staggered delays fix the order: DishesStart at 0.1 s, TempuraOrderStart
                    // at 0.2 s, RiceBallOrderStart at 0.3 s and End at 0.4 s.
                    SetOrderZero(0.1f, OrderState.DishesStart);
                    SetOrderZero(0.2f, OrderState.TempuraOrderStart);
                    SetOrderZero(0.3f, OrderState.RiceBallOrderStart);
                    SetOrderZero(0.4f, OrderState.End);
                })
                .AddTo(this);
            
            // Skip(1) pairs with the Take(1) above, so the first model is handled only by the
            // order-0 path.
            this.GetPresenter().OnAddOrderModelAsObservable()
                .Skip(1)
                .Subscribe((model)=> 
                    this.transform.AddChildView(OrderPrefab, model)
                )
                .AddTo(this);
        }

        //０番の注文を作る
        private void SetOrderZero(float delayTime, OrderState state)
        {
            // One-shot delayed update; AddTo drops it if this object is destroyed before the delay
            // ends.
            Observable.Return<int>(1)
                .Delay(TimeSpan.FromSeconds(delayTime))
                .Subscribe(_ => 
                    this.GetPresenter().UpdateOrder(0, state)
                )
                .AddTo(this);
        }
    }
}

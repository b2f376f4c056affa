/*
 * Displays one subject food inside the rack basket. At Start it loads the food model at its index,
 * sets the sprite, and fires the Show trigger if that food was already picked. It then fires the
 * Put trigger each time a food is dropped correctly while the scene's category matches this food's
 * category.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using JalsaTia.Life.Domain.Model;
using CAFU.Core.DataStore;

namespace JalsaTia.Life.Presentation.View.Rack
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Image))]
    public class BasketFood : UIBehaviour, IView
    {
        [SerializeField]
        int index;
        int Index => index;

        IFoodModel Food;

        protected override void Start() 
        {
            base.Start();
            InitializeFood();
            // Must run after InitializeFood, because the Where filter below reads Food.
            StartObserving();
        }

        void InitializeFood()
        {
            Food = this.GetPresenter().GetSubjectFoodModel(Index);
            GetComponent<Image>().sprite = Food.Image;
            if(this.GetPresenter().IsSubjectFoodPicked(Index)) GetComponent<Animator>().SetTrigger("Show");
        }

        void StartObserving()
        {
            this.GetPresenter().OnDropFoodToBasketCorrectlyObservable()
                    .Where(_ => this.GetPresenter().FoodCategoryName == Food.FoodCategory)
                    .Subscribe(_ => GetComponent<Animator>().SetTrigger("Put"))
                    .AddTo(this);
        }
    }
}

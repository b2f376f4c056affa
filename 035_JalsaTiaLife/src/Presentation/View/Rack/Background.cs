/*
 * Shows the rack background for one food category. At Start the object stays active only when its
 * serialized category equals the presenter's current category. For example, a background set to
 * one category is deactivated in a scene for another.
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
    public class Background : UIBehaviour, IView
    {
        [SerializeField]
        FoodCategoryName foodCategory;
        FoodCategoryName FoodCategory => foodCategory;

        protected override void Start() 
        {
            base.Start();
            SetActive();
        }

        void SetActive()
        {
            gameObject.SetActive(FoodCategory == this.GetPresenter().FoodCategoryName);
        }
    }
}

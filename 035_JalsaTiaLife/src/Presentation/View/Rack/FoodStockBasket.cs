/*
 * Sets the rack basket's front and back sprites at Start from the basket image model the presenter
 * supplies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using CAFU.Core;
using CAFU.Core.Domain.Model;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Extension;
using Unity.Linq;

using UniRx;
using UniRx.Triggers;


using JalsaTia.Life.Application.Extension;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Rack
{
    public class FoodStockBasket : UIBehaviour, IView
    {
        [SerializeField]
        Image frontImage;
        Image FrontImage => frontImage;

        [SerializeField]
        Image backImage;
        Image BackImage => backImage;

        protected override void Start() 
        {
            base.Start();
            InitializeColor();
        }

        void InitializeColor()
        {
            IFoodStockBasketImageModel imageModel = this.GetPresenter().GetBasketImage();
            FrontImage.sprite = imageModel.FrontImage;
            BackImage.sprite = imageModel.BackImage;
            // A null sprite in the model hides that image's object instead of showing an empty
            // image. For example, a model with only a back image leaves the front disabled.
            FrontImage.gameObject.SetActive(imageModel.FrontImage != null);
            BackImage.gameObject.SetActive(imageModel.BackImage != null);
        }
    }
}

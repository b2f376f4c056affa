/*
 * Immutable pair of front and back basket sprites that are taken from the constructor and exposed
 * through get-only properties.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Domain.Model
{
    public class FoodStockBasketImageModel : IFoodStockBasketImageModel
    {
        public Sprite FrontImage { get;}
        public Sprite BackImage { get;}

        public FoodStockBasketImageModel(Sprite frontImage, Sprite backImage)
        {
            this.FrontImage = frontImage;
            this.BackImage = backImage;
        }
    }
}

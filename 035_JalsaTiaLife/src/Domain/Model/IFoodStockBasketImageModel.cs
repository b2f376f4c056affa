/*
 * Holds a basket's front and back sprites, returned per food category.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Life.Domain.Model
{
    public interface IFoodStockBasketImageModel : IModel
    {
        Sprite FrontImage { get; }
        Sprite BackImage { get; }
    }
}

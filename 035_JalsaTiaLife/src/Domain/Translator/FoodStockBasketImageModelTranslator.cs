/*
 * Copies the front and back basket images from the entity into a new FoodStockBasketImageModel.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.Translator
{
    public class FoodStockBasketImageModelTranslator : IFoodStockBasketImageModelTranslator
    {
        public IFoodStockBasketImageModel Translate(FoodStockBasketImageEntity entity)
        {
            return new FoodStockBasketImageModel(entity.FrontImage, entity.BackImage);
        }
    }
}

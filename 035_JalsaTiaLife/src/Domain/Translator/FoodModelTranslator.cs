/*
 * Turns a food entity into a FoodModel by checking the entity's concrete category type to read its
 * Name, which the shared IFoodEntity shape does not expose. Each name is kept as a plain Enum. The
 * three images are passed as lambdas, so the model reads them from the entity only when it asks
 * for them. Audio is passed directly, and any entity type not listed throws
 * NotImplementedException.
 */
using System;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.Translator
{
    public class FoodModelTranslator : IFoodModelTranslator
    {
        public IFoodModel Translate(IFoodEntity entity)
        {
            Enum foodName;
            if (entity is DrinkEntity drinkEntity)
                foodName = drinkEntity.Name;
            else if (entity is FishEntity fishEntity)
                foodName = fishEntity.Name;
            else if (entity is FruitEntity fruitEntity)
                foodName = fruitEntity.Name;
            else if (entity is MeatEntity meatEntity)
                foodName = meatEntity.Name;
            else if (entity is SeasoningEntity seasoningEntity)
                foodName = seasoningEntity.Name;
            else if (entity is SnackEntity snackEntity)
                foodName = snackEntity.Name;
            else
                throw new NotImplementedException();

            return new FoodModel(
                entity.FoodCategory,
                foodName,
                entity.Season,
                () => entity.Image,
                () => entity.SetImage,
                () => entity.PlateImage,
                entity.Audio
            );
        }
    }
}

/*
 * Wraps the voice held by a food-category voice entity in a new FoodCategoryVoiceModel.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.Translator
{
    public class FoodCategoryVoiceModelTranslator : IFoodCategoryVoiceModelTranslator
    {
        public IFoodCategoryVoiceModel Translate(FoodCategoryVoiceEntity entity)
        {
            return new FoodCategoryVoiceModel(entity.Voice);
        }
    }
}

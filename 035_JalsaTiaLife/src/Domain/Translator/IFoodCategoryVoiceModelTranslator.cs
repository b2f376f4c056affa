/*
 * Translates a FoodCategoryVoiceEntity into an IFoodCategoryVoiceModel under CAFU's translator
 * contract, adding nothing.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.Translator
{
    public interface IFoodCategoryVoiceModelTranslator : IModelTranslator<FoodCategoryVoiceEntity, IFoodCategoryVoiceModel>
    {
    }
}

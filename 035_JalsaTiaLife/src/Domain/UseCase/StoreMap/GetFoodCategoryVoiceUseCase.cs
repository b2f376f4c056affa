/*
 * Looks up the voice data for one food category and returns it as a model. The factory fills both
 * fields first; GetFoodCategoryVoice then reads the whole entity list from the repository, picks
 * the entry for the category and translates that entry's value.
 */
using CAFU.Core.Lifecycle;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Translator;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase.StoreMap
{
    public partial class GetFoodCategoryVoiceUseCase : IGetFoodCategoryVoiceUseCase
    {
        #region Field

        IGenericRepository<FoodCategoryVoiceEntityList> FoodCategoryVoiceEntityListRepository;

        IFoodCategoryVoiceModelTranslator FoodCategoryVoiceModelTranslator;

        #endregion

        #region Method

        public IFoodCategoryVoiceModel GetFoodCategoryVoice(FoodCategoryName foodCategory)
        {
            // The category is the key into the list. The result is a pair, and only its Value is
            // passed on.
            var pairEntity = FoodCategoryVoiceEntityListRepository.GetEntity().GetChildEntity(foodCategory);

            return FoodCategoryVoiceModelTranslator.Translate(pairEntity.Value); 
        }

        #endregion
    }
}

/*
 * Wires GetFoodCategoryVoiceUseCase to its data. The nested factory's Initialize assigns a generic
 * repository for the voice entity list and a translator, the two fields that GetFoodCategoryVoice
 * reads.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Translator;

namespace JalsaTia.Life.Domain.UseCase.StoreMap
{
    public partial class GetFoodCategoryVoiceUseCase
    {
        public new class Factory : DefaultUseCaseFactory<GetFoodCategoryVoiceUseCase>
        {
            protected override void Initialize(GetFoodCategoryVoiceUseCase instance)
            {
                // The base setup runs first, and only then are the use case's own fields assigned
                // on the instance it prepared.
                base.Initialize(instance);

                // FoodCategoryVoiceEntityListRepository
                instance.FoodCategoryVoiceEntityListRepository = new GenericRepository<FoodCategoryVoiceEntityList>.Factory().Create();

                // FoodCategoryVoiceModelTranslator
                instance.FoodCategoryVoiceModelTranslator = new DefaultTranslatorFactory<FoodCategoryVoiceModelTranslator>().Create();
            }
        }
    }
}

/*
 * Builds SubjectFoodsUseCase by assigning its repository and food model translator, then calling
 * its Initialize.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Domain.Translator;

namespace JalsaTia.Life.Domain.UseCase
{
    public partial class SubjectFoodsUseCase
    {
        public new class Factory : DefaultUseCaseFactory<SubjectFoodsUseCase>
        {
            protected override void Initialize(SubjectFoodsUseCase instance)
            {
                base.Initialize(instance);

                // SubjectFoodsRepository
                instance.SubjectFoodsRepository = new SubjectFoodsRepository.Factory().Create();

                // FoodModelTranslator
                instance.FoodModelTranslator = new DefaultTranslatorFactory<FoodModelTranslator>().Create();

                // Runs last, so both fields are already set when Initialize runs.
                instance.Initialize();
            }
        }
    }
}

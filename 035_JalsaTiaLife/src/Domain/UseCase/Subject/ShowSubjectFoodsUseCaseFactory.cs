/*
 * Builds ShowSubjectFoodsUseCase by assigning its subject foods repository and then running its
 * Initialize.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Domain.Repository;

namespace JalsaTia.Life.Domain.UseCase.Subject
{
    public partial class ShowSubjectFoodsUseCase
    {
        public new class Factory : DefaultUseCaseFactory<ShowSubjectFoodsUseCase>
        {
            protected override void Initialize(ShowSubjectFoodsUseCase instance)
            {
                base.Initialize(instance);

                // SubjectFoodsRepository
                instance.SubjectFoodsRepository = new SubjectFoodsRepository.Factory().Create();

                // Must come after the repository is assigned, because Initialize calls Rewind on
                // it.
                instance.Initialize();
            }
        }
    }
}

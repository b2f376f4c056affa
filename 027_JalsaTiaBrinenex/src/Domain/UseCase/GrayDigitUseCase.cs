/*
 * Returns the GrayDigit entity for a number, read from a GrayDigitList that the factory's generic
 * repository supplies.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Brinenex.Data.Entity;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class GrayDigitUseCase : ISingletonUseCase
    {
        private IGenericRepository<GrayDigitList> GrayDigitListRepository { get; set; }

        public GrayDigit GetGrayDigit(int digit)
        {
            // The list entity is fetched from the repository on every call rather than held here.
            return GrayDigitListRepository.GetEntity().GetChildEntity(digit);
        }

        public class Factory : DefaultUseCaseFactory<GrayDigitUseCase>
        {
            protected override void Initialize(GrayDigitUseCase instance)
            {
                base.Initialize(instance);

                instance.GrayDigitListRepository = new GenericRepository<GrayDigitList, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }
    }

}

/*
 * Returns the Digit entity for a number, taken from a DigitList that the generic repository built
 * by the factory supplies.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Brinenex.Data.Entity;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class DigitUseCase : ISingletonUseCase
    {
        private IGenericRepository<DigitList> DigitListRepository { get; set; }

        public Digit GetDigit(int digit)
        {
            // The list entity is requested again on every call; this class caches nothing.
            return DigitListRepository.GetEntity().GetChildEntity(digit);
        }

        public class Factory : DefaultUseCaseFactory<DigitUseCase>
        {
            protected override void Initialize(DigitUseCase instance)
            {
                base.Initialize(instance);

                instance.DigitListRepository = new GenericRepository<DigitList, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }
    }

}

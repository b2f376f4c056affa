/*
 * Looks up a GrayDigit by digit from the GrayDigitList that the generic repository returns. Which
 * digits are valid depends on the entries that list holds. Factory creates the repository, and the
 * use case has no other setup.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Life.Data.Entity;

namespace JalsaTia.Life.Domain.UseCase
{
    public class GrayDigitUseCase : IGrayDigitUseCase
    {
        private IGenericRepository<GrayDigitList> GrayDigitListRepository { get; set; }
        
        public GrayDigit GetGrayDigit(int digit)
        {
            return GrayDigitListRepository.GetEntity().GetChildEntity(digit);
        }

        public class Factory : DefaultUseCaseFactory<GrayDigitUseCase>
        {
            protected override void Initialize(GrayDigitUseCase instance)
            {
                base.Initialize(instance);

                instance.GrayDigitListRepository = new GenericRepository<GrayDigitList>.Factory().Create();
            }
        }
    }
}

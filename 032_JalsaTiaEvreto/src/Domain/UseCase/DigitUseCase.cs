/*
 * Looks up a Digit entity by its integer key in the DigitList entity, which comes from the generic
 * repository.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Data.Entity;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class DigitUseCase : ISingletonUseCase
    {
        private IGenericRepository<DigitList> DigitListRepository { get; set; }

        public class Factory : DefaultUseCaseFactory<DigitUseCase>
        {
            protected override void Initialize(DigitUseCase instance)
            {
                base.Initialize(instance);
                instance.DigitListRepository = new GenericRepository<DigitList>.Factory().Create();
            }
        }

        public Digit GetDigit(int digit)
        {
            // Asks GetChildEntity for the Digit child keyed by digit, with int as the key type.
            // The list entity is fetched again on every call.
            return DigitListRepository.GetEntity().GetChildEntity<Digit, int>(digit);
        }
    }
}

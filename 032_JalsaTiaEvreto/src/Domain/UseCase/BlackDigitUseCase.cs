/*
 * Looks up a black digit entity by its integer key in the black digit list entity, which comes
 * from the generic repository.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Data.Entity;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class BlackDigitUseCase : ISingletonUseCase
    {
        private IGenericRepository<BlackDigitListEntity> BlackDigitListRepository { get; set; }

        public class Factory : DefaultUseCaseFactory<BlackDigitUseCase>
        {
            protected override void Initialize(BlackDigitUseCase instance)
            {
                base.Initialize(instance);
                instance.BlackDigitListRepository = new GenericRepository<BlackDigitListEntity>.Factory().Create();
            }
        }

        public BlackDigitEntity GetBlackDigit(int digit)
        {
            // GetChildEntity is asked for the child of type BlackDigitEntity keyed by digit, with
            // int as the key type. The repository entity is fetched again on each call.
            return BlackDigitListRepository.GetEntity().GetChildEntity<BlackDigitEntity, int>(digit);
        }
    }
}

/*
 * Hands out a new NumberAreaModel on each call. The use case keeps no state of its own, so callers
 * own the models they receive.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class NumberAreaUseCase: ISingletonUseCase
    {
        public INumberAreaModel GetNewNumberAreaModel()
        {
            return new DefaultModelFactory<NumberAreaModel>().Create();
        }
        
        public class Factory : DefaultUseCaseFactory<NumberAreaUseCase>
        {
            protected override void Initialize(NumberAreaUseCase instance)
            {
                base.Initialize(instance);
            }
        }
    }
}

/*
 * Singleton use case whose method hands out a new number area model.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface INumberAreaUseCase :
        ISingletonUseCase
    {
        INumberAreaModel GetNewNumberAreaModel();
    }
}

/*
 * Singleton use case that returns the box models shown on one page.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Domain.Model;
using System.Collections.Generic;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IBoxUseCase :
        ISingletonUseCase
    {
        IEnumerable<IBoxModel> GetBoxModelList(int page);
    }
}

/*
 * Title scene's advertise use case. It adds no members to the shared advertise use case.
 */
using JalsaTia.Common.Advertise.Domain.Enumerates;
using JalsaTia.Common.Advertise.Domain.Model;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public interface ITitleAdvertiseUseCase :
        IAdvertiseUseCase, ISingletonUseCase
    {
    }
}

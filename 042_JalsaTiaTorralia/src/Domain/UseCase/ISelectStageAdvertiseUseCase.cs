/*
 * Gives the stage selection its own advertise use case type, adding no members.
 */
using JalsaTia.Common.Advertise.Domain.UseCase;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface ISelectStageAdvertiseUseCase : IAdvertiseUseCase
    {
    }
}

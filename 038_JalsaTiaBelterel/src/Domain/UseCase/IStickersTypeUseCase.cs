/*
 * Declares a use case that maps a sticker name from the Cosmetics enumerations to its
 * StickersType.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface IStickersTypeUseCase : IUseCase
    {
        StickersType GetStickersType(StickersName stickersName);
    }
}

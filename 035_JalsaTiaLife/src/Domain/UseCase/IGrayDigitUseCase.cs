/*
 * Singleton use case mapping a digit to a GrayDigit data entity.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Data.Entity;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IGrayDigitUseCase :
        ISingletonUseCase
    {
        GrayDigit GetGrayDigit(int digit);
    }
}

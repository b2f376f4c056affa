/*
 * Singleton holding a settable unlocked card number.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IUnlockedCardUseCase :
        ISingletonUseCase
    {
        int UnlockedCard { get; set; }
    }
}

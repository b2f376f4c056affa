/*
 * Exposes the current stamp count as a read-only value.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IStampUseCase :
        IUseCase
    {
        int StampCount { get; }
    }
}

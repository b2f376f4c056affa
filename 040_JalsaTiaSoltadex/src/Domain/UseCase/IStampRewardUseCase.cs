/*
 * Declares three yes-or-no checks that this use case makes on a stamp count.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Soltadex.Domain.UseCase
{
    public interface IStampRewardUseCase : IUseCase
    {
        bool IsFirst(int stampCount);

        bool IsHalf(int stampCount);

        bool IsLast(int stampCount);
    }
}

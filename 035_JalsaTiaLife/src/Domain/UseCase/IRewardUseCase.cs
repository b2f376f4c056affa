/*
 * Tracks which reward indexes are locked or unlocked, with load, save and reset of that state and
 * a count of unlocked entries.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IRewardUseCase :
        IUseCase
    {
        void Load();
        void Save();
        void Reset();

        void Lock(int index);
        int Unlock();

        bool IsLocked(int index);
        bool IsUnlocked(int index);

        int UnlockedCount();
        bool IsUnlockedAll();
    }
}

/*
 * Contract for reading and saving the best JumpCircle score as an integer.
 */
using CAFU.Core.Data.DataStore;

namespace JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle
{
    public interface IScoreDataStore : IDataStore
    {
        int GetBestScore();
        void SetBestScore(int bestScore);
    }
}

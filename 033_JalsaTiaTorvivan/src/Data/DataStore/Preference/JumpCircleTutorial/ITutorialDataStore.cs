/*
 * Contract for recording and reading back whether the JumpCircle tutorial was watched.
 */
using CAFU.Core.Data.DataStore;

namespace JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircleTutorial
{
    public interface ITutorialDataStore : IDataStore
    {
        void SetWatchedTutorial(bool watched);
        bool GetWatchedTutorial();
    }
}

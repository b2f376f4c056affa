/*
 * Declares a data store that adds, removes and checks played words by string key.
 */
using CAFU.Core.Data.DataStore;

namespace JalsaTia.Brinenex.Data.DataStore
{
    public interface IPlayedWordListDataStore : IDataStore
    {
        void Add(string key);
        void Remove(string key);
        bool Exists(string key);
    }
}

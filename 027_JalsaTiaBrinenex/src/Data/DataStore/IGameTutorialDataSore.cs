/*
 * Declares loading and saving of the game tutorial entity through a data store.
 */
using JalsaTia.Brinenex.Data.Entity;

namespace Data.DataStore
{
    public interface IGameTutorialDataSore : CAFU.Core.Data.DataStore.IDataStore
    {
        IGameTutorialEntity Load();

        void Save(IGameTutorialEntity entity);
    }
}

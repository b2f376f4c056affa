/*
 * Declares loading and saving of the tutorial entity through a data store.
 */
using JalsaTia.Brinenex.Data.Entity;
namespace Data.DataStore
{
    public interface ITutorialDataSore : CAFU.Core.Data.DataStore.IDataStore
    {
        ITutorialEntity Load();

        void Save(ITutorialEntity entity);
    }
}

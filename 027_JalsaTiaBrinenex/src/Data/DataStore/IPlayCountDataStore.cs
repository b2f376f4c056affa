/*
 * Declares loading and saving of the play count entity through a data store.
 */
using JalsaTia.Brinenex.Data.Entity;

namespace JalsaTia.Brinenex.Data.DataStore
{
    public interface IPlayCountDataStore : CAFU.Core.Data.DataStore.IDataStore
    {
        IPlayCountEntity Load();

        void Save(IPlayCountEntity entity);
    }
}

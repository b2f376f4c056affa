using CAFU.Music.Data.Entity;

namespace CAFU.Music.Data.DataStore
{
    /// <summary>Several entities in one store, each with its own key: the first with the key gives the clip.</summary>
    public abstract class MusicDataStoreMultiple<TEnum, TEntity> : MusicDataStoreSingle<TEnum, TEntity>
        where TEntity : IMusicEntity<TEnum>
    {
    }
}

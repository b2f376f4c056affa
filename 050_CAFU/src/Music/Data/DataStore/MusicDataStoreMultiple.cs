using CAFU.Music.Data.Entity;

namespace CAFU.Music.Data.DataStore
{
    /// <summary>Several entity assets, each supplying its own key; the first with the key gives the clip.</summary>
    public abstract class MusicDataStoreMultiple<TEnum, TEntity> : MusicDataStoreSingle<TEnum, TEntity>
        where TEntity : IMusicEntity<TEnum>
    {
    }
}

using CAFU.Music.Data.DataStore;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;

namespace JalsaTia.Torralia.Data.DataStore
{
    /// <summary>
    ///     Musicデータストア
    /// </summary>
    public class MusicDataStore : MusicDataStoreSingle<MusicName, MusicEntity>
    {
    }
}

namespace Data.DataStore
{
    using CAFU.Music.Data.DataStore;
    using JalsaTia.Galrodex.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// 音楽データストアクラス
    /// </summary>
    public class MusicDataStore : MusicDataStoreMultiple<MusicName, MusicEntity>{}
}

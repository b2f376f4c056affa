namespace JalsaTia.Galrodex.Data.DataStore
{
    using CAFU.Timeline.Data.DataStore;
    using JalsaTia.Galrodex.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// タイムラインデータストア
    /// </summary>
    public class ZiplocResultDataStore : TimelineDataStore<TimelineName.ZiplocResult, TimelineEntity.ZiplocResult>
    {
    }
}

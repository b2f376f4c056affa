namespace JalsaTia.Galrodex.Data.DataStore.Timeline
{
    using CAFU.Timeline.Data.DataStore.Scene;
    using JalsaTia.Galrodex.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// タイムラインデーターストア
    /// </summary>
    public class TitleDataStore : TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
    {
    }
}

namespace JalsaTia.Galrodex.Data.DataStore.Timeline
{
    using CAFU.Timeline.Data.DataStore;
    using JalsaTia.Galrodex.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// タイムラインデーターストア
    /// </summary>
    public class ZiplocTutorialDataStore : TimelineDataStore<TimelineName.ZiplocTutorial, TimelineEntity.ZiplocTutorial>
    {
    }
}

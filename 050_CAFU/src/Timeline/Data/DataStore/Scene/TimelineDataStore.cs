using CAFU.Timeline.Data.Entity;

namespace CAFU.Timeline.Data.DataStore.Scene
{
    /// <summary>The same data store under the name the scene-bound callers import.</summary>
    public abstract class TimelineDataStore<TEnum, TEntity> : DataStore.TimelineDataStore<TEnum, TEntity>
        where TEntity : ITimelineEntity<TEnum>
    {
    }
}

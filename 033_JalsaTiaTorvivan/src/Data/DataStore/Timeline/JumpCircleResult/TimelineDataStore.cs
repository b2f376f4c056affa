/*
 * Binds the JumpCircleResult timeline name enum to its TimelineEntity type in the generic CAFU
 * timeline data store.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Torvivan.Data.Entity;
using TimelineName = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.JumpCircleResult;

namespace JalsaTia.Torvivan.Data.DataStore.Timeline.JumpCircleResult
{
    public class TimelineDataStore : TimelineDataStore<TimelineName, TimelineEntity.JumpCircleResult>
    {
    }
}

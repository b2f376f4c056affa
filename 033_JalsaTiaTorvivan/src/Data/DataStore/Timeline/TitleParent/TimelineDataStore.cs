/*
 * Binds the TitleParent timeline name enum to its TimelineEntity type in the generic CAFU timeline
 * store.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Torvivan.Data.Entity;
using TimelineName = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.TitleParent;

namespace JalsaTia.Torvivan.Data.DataStore.Timeline.TitleParent
{
    public class TimelineDataStore : TimelineDataStore<TimelineName, TimelineEntity.TitleParent>
    {
    }
}

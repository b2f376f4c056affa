/*
 * Binds the KickShoe timeline name enum to its TimelineEntity type in the generic CAFU timeline
 * data store.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Torvivan.Data.Entity;
using TimelineName = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.KickShoe;

namespace JalsaTia.Torvivan.Data.DataStore.Timeline.KickShoe
{
    public class TimelineDataStore : TimelineDataStore<TimelineName, TimelineEntity.KickShoe>
    {
    }
}

/*
 * Binds the SilhouetteRabbit timeline name enum to its TimelineEntity type in the generic CAFU
 * timeline data store.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Torvivan.Data.Entity;
using TimelineName = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteRabbit;

namespace JalsaTia.Torvivan.Data.DataStore.Timeline.SilhouetteRabbit
{
    public class TimelineDataStore : TimelineDataStore<TimelineName, TimelineEntity.SilhouetteRabbit>
    {
    }
}

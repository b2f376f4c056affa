/*
 * Specializes the generic timeline data store for the Prepare timeline name and its entity type.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.DataStore.Timeline
{
    public class PrepareDataStore : TimelineDataStore<TimelineName.Prepare, TimelineEntity.Prepare>
    {
    }
}

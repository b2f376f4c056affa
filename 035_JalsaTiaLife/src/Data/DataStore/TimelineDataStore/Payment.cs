/*
 * Specialises the generic timeline data store for the Payment timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Payment : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Payment, TimelineEntity.Payment>
    {
    }
}

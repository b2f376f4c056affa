/*
 * Specialises the generic timeline data store for the Stamp timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Stamp : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Stamp, TimelineEntity.Stamp>
    {
    }
}

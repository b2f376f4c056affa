/*
 * Specialises the generic timeline data store for the Store timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Store : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Store, TimelineEntity.Store>
    {
    }
}

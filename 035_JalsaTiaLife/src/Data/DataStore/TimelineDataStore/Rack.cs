/*
 * Specialises the generic timeline data store for the Rack timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Rack : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Rack, TimelineEntity.Rack>
    {
    }
}

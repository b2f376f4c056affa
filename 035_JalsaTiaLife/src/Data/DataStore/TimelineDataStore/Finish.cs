/*
 * Specialises the generic timeline data store for the Finish timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Finish : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Finish, TimelineEntity.Finish>
    {
    }
}

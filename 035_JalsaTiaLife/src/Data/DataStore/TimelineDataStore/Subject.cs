/*
 * Specialises the generic timeline data store for the Subject timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Subject : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Subject, TimelineEntity.Subject>
    {
    }
}

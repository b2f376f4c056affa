/*
 * Specialises the generic timeline data store for the Title timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Title : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
    {
    }
}

/*
 * Specialises the generic timeline data store for the Character timeline name and its matching
 * entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Character : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Character, TimelineEntity.Character>
    {
    }
}

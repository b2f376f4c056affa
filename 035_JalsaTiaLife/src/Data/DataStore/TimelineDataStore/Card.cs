/*
 * Specialises the generic timeline data store for the Card timeline name and its entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class Card : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Card, TimelineEntity.Card>
    {
    }
}

/*
 * Binds the generic timeline data store to the MapDice timeline name and TimelineEntity.MapDice,
 * adding no members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline
{
    public class MapDiceDataStore : TimelineDataStore<TimelineName.MapDice, TimelineEntity.MapDice>
    {
    }
}

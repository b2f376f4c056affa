/*
 * Binds the generic timeline data store to the MapGoodItem timeline name and
 * TimelineEntity.MapGoodItem, adding no members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline
{
    public class MapGoodItemDataStore : TimelineDataStore<TimelineName.MapGoodItem, TimelineEntity.MapGoodItem>
    {
    }
}

/*
 * Binds the generic timeline data store to the Shop timeline name and TimelineEntity.Shop, adding
 * no members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline
{
    public class ShopDataStore : TimelineDataStore<TimelineName.Shop, TimelineEntity.Shop>
    {
    }
}

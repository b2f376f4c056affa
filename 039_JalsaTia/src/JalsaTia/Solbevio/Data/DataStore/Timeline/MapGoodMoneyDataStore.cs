/*
 * Binds the generic timeline data store to the MapGoodMoney timeline name and
 * TimelineEntity.MapGoodMoney, adding no members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline
{
    public class MapGoodMoneyDataStore : TimelineDataStore<TimelineName.MapGoodMoney, TimelineEntity.MapGoodMoney>
    {
    }
}

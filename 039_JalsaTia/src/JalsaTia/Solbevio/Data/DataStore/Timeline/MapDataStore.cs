/*
 * Binds the generic timeline data store to the Map timeline name and TimelineEntity.Map, adding no
 * members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline
{
    public class MapDataStore : TimelineDataStore<TimelineName.Map, TimelineEntity.Map>
    {
    }
}

/*
 * Binds the FinishAdvertise timeline name to its entity type through CAFU's generic timeline data
 * store, adding no behavior of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Common.Advertise.Data.Entity;
using static JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName;

namespace JalsaTia.Common.Advertise.Data.DataStore.Timeline
{
    public class FinishAdvertiseDataStore : TimelineDataStore<FinishAdvertise, TimelineEntity.FinishAdvertise> {}
}

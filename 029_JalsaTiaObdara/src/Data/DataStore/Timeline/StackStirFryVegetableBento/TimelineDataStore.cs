/*
 * Concrete timeline data store for stir-fry vegetable bento stacking, fixing the generic store's
 * name and entity types.
 */
using CAFU.Timeline.Data.DataStore;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;

namespace JalsaTia.Obdara.Data.DataStore.Timeline.StackStirFryVegetableBento
{
    public class TimelineDataStore : TimelineDataStore<TimelineName.StackStirFryVegetableBento, TimelineEntity.StackStirFryVegetableBento>
    {
    }
}

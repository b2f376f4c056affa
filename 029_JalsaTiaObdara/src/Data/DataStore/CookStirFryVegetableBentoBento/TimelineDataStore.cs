/*
 * Concrete timeline data store for stir-fry vegetable bento cooking, fixing the generic store's
 * name and entity types.
 */
using CAFU.Timeline.Data.DataStore;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;

namespace JalsaTia.Obdara.Data.DataStore.CookStirFryVegetableBentoBento
{
    public class TimelineDataStore : TimelineDataStore<TimelineName.CookStirFryVegetableBento, TimelineEntity.CookStirFryVegetableBento>
    {
    }
}

/*
 * Concrete timeline data store for the title timelines, fixing the generic store's name and entity
 * types.
 */
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;

namespace JalsaTia.Obdara.Data.DataStore.Timeline.Title
{
    public class TimelineDataStore : TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
    {
    }
}

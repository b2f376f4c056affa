/*
 * Concrete timeline data store for the title parent timelines, fixing the generic name and entity
 * types.
 */
using CAFU.Timeline.Data.DataStore;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;

namespace JalsaTia.Obdara.Data.DataStore.Timeline.TitleParent
{
    public class TimelineDataStore : TimelineDataStore<TimelineName.TitleParent, TimelineEntity.TitleParent>
    {
    }
}

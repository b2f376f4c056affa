/*
 * Binds the generic timeline data store to the MapTutorial timeline name and
 * TimelineEntity.MapTutorial, adding no members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline
{
    public class MapTutorialDataStore : TimelineDataStore<TimelineName.MapTutorial, TimelineEntity.MapTutorial>
    {
    }
}

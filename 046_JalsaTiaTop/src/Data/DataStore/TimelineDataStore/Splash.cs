/*
 * Binds the Splash timeline name to the Splash timeline entity through the generic timeline data
 * store, adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using static JalsaTia.Top.Application.Enumerate.TimelineName;
using static JalsaTia.Top.Data.Entity.TimelineEntity;

namespace JalsaTia.Top.Data.DataStore.TimelineDataStore
{
    public class Splash : TimelineDataStore<Application.Enumerate.TimelineName.Splash, Entity.TimelineEntity.Splash>
    {
    }
}

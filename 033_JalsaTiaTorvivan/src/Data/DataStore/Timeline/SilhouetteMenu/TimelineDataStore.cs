/*
 * Binds the SilhouetteMenu timeline name enum to its TimelineEntity type in the generic CAFU
 * timeline store.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Torvivan.Data.Entity;
using TimelineName = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteMenu;

namespace JalsaTia.Torvivan.Data.DataStore.Timeline.SilhouetteMenu
{
    public class TimelineDataStore : TimelineDataStore<TimelineName, TimelineEntity.SilhouetteMenu>
    {
    }
}

/*
 * Binds the Menu timeline name to its TimelineEntity.Menu record through the library's timeline
 * store base.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Dalrevel.Application.Enumerate;
using Timeline = JalsaTia.Dalrevel.Data.Entity.TimelineEntity;

namespace JalsaTia.Dalrevel.Data.DataStore.TimelineDataStore
{
    public class Menu : TimelineDataStore<TimelineName.Menu, Timeline.Menu> { }
}

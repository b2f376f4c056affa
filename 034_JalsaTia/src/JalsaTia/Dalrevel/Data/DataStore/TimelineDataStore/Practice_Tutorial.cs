/*
 * Binds the Practice_Tutorial timeline name to its TimelineEntity.Practice_Tutorial record through
 * the library's timeline store base.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Dalrevel.Application.Enumerate;
using Timeline = JalsaTia.Dalrevel.Data.Entity.TimelineEntity;

namespace JalsaTia.Dalrevel.Data.DataStore.TimelineDataStore
{
    public class Practice_Tutorial : TimelineDataStore<TimelineName.Practice_Tutorial, Timeline.Practice_Tutorial> { }
}

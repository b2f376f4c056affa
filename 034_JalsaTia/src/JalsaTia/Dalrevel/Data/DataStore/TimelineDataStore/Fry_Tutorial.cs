/*
 * Binds the Fry_Tutorial timeline name to its TimelineEntity.Fry_Tutorial record through the
 * library's timeline store base.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Dalrevel.Application.Enumerate;
using Timeline = JalsaTia.Dalrevel.Data.Entity.TimelineEntity;

namespace JalsaTia.Dalrevel.Data.DataStore.TimelineDataStore
{
    public class Fry_Tutorial : TimelineDataStore<TimelineName.Fry_Tutorial, Timeline.Fry_Tutorial> { }
}

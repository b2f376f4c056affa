/*
 * Declares a timeline store over TimelineName.Skill and TimelineEntity.Skill, the same pair the
 * Skill store uses.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Dalrevel.Application.Enumerate;
using Timeline = JalsaTia.Dalrevel.Data.Entity.TimelineEntity;

namespace JalsaTia.Dalrevel.Data.DataStore.TimelineDataStore
{
    public class SkillList : TimelineDataStore<TimelineName.Skill, Timeline.Skill> { }
}

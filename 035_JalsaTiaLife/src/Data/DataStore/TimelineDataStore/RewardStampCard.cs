/*
 * Specialises the generic timeline data store for the RewardStampCard timeline name and its
 * matching entity type.
 */
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;


namespace JalsaTia.Life.Data.DataStore.TimelineDataStore
{
    public class RewardStampCard : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.RewardStampCard, TimelineEntity.RewardStampCard>
    {
    }
}

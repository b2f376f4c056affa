/*
 * Ties the generic timeline data store to the RewardSeal_Trophy timeline name and RewardTrophy
 * entity.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Data.DataStore.Timeline
{
  public class RewardTrophyDataStore : TimelineDataStore<TimelineName.RewardSeal_Trophy, TimelineEntity.RewardTrophy>
  {
  }
}

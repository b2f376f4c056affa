/*
 * Ties the generic timeline data store to the GameScore timeline name and entity.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Data.DataStore.Timeline
{
  public class GameScoreDataStore : TimelineDataStore<TimelineName.GameScore, TimelineEntity.GameScore>
  {
  }
}

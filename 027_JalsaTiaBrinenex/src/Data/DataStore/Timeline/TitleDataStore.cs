/*
 * Ties the generic timeline data store to the Title timeline name and entity.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Data.DataStore.Timeline
{
  public class TitleDataStore : TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
  {
  }
}

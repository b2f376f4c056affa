/*
 * Ties the generic timeline data store to the Record_Deleted timeline name and entity.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Data.DataStore.Timeline
{
  public class RecordDeletedDataStore : TimelineDataStore<TimelineName.Record_Deleted, TimelineEntity.RecordDeleted>
  {
  }
}

/*
 * Timeline data store binding the DosageRecord timeline name to TimelineEntity.DosageRecord, with
 * no added members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DosageRecordDataStore : TimelineDataStore<TimelineName.DosageRecord, TimelineEntity.DosageRecord>
  {
  }
}

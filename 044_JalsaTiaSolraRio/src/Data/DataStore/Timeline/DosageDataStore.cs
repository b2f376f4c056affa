/*
 * Timeline data store binding the Dosage timeline name to TimelineEntity.Dosage, with no added
 * members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DosageDataStore : TimelineDataStore<TimelineName.Dosage, TimelineEntity.Dosage>
  {
  }
}

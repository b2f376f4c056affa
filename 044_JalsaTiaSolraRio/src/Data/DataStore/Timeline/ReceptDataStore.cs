/*
 * Timeline data store binding the Recept timeline name to TimelineEntity.Recept, with no added
 * members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class ReceptDataStore : TimelineDataStore<TimelineName.Recept, TimelineEntity.Recept>
  {
  }
}

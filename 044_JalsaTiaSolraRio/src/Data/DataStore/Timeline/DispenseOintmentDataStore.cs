/*
 * Timeline data store for the DispenseOintment timeline name, pairing it with its matching
 * TimelineEntity type, with no added members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispenseOintmentDataStore : TimelineDataStore<TimelineName.DispenseOintment, TimelineEntity.DispenseOintment>
  {
  }
}

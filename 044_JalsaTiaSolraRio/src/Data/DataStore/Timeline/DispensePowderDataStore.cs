/*
 * Timeline data store binding the DispensePowder timeline name to TimelineEntity.DispensePowder,
 * adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispensePowderDataStore : TimelineDataStore<TimelineName.DispensePowder, TimelineEntity.DispensePowder>
  {
  }
}

/*
 * Timeline data store binding the DispenseTablet timeline name to TimelineEntity.DispenseTablet,
 * adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispenseTabletDataStore : TimelineDataStore<TimelineName.DispenseTablet, TimelineEntity.DispenseTablet>
  {
  }
}

/*
 * Timeline data store binding the DispensePowderPack timeline name to
 * TimelineEntity.DispensePowderPack, adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispensePowderPackDataStore : TimelineDataStore<TimelineName.DispensePowderPack, TimelineEntity.DispensePowderPack>
  {
  }
}

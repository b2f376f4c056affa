/*
 * Timeline data store binding the DispensePowderFinish timeline name to
 * TimelineEntity.DispensePowderFinish, adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispensePowderFinishDataStore : TimelineDataStore<TimelineName.DispensePowderFinish, TimelineEntity.DispensePowderFinish>
  {
  }
}

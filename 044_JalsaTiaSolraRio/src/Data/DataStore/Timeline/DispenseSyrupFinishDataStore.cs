/*
 * Timeline data store binding the DispenseSyrupFinish timeline name to
 * TimelineEntity.DispenseSyrupFinish, adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispenseSyrupFinishDataStore : TimelineDataStore<TimelineName.DispenseSyrupFinish, TimelineEntity.DispenseSyrupFinish>
  {
  }
}

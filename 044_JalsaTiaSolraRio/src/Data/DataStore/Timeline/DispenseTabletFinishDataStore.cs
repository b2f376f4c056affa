/*
 * Timeline data store binding the DispenseTabletFinish timeline name to
 * TimelineEntity.DispenseTabletFinish, adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispenseTabletFinishDataStore : TimelineDataStore<TimelineName.DispenseTabletFinish, TimelineEntity.DispenseTabletFinish>
  {
  }
}

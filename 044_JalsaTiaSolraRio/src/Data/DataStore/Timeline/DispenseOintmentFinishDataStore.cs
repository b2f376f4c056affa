/*
 * Timeline data store binding the DispenseOintmentFinish timeline name to
 * TimelineEntity.DispenseOintmentFinish, with no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispenseOintmentFinishDataStore : TimelineDataStore<TimelineName.DispenseOintmentFinish, TimelineEntity.DispenseOintmentFinish>
  {
  }
}

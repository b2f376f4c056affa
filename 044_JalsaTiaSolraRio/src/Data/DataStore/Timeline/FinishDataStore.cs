/*
 * Timeline data store binding the Finish timeline name to TimelineEntity.Finish, with no added
 * members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class FinishDataStore : TimelineDataStore<TimelineName.Finish, TimelineEntity.Finish>
  {
  }
}

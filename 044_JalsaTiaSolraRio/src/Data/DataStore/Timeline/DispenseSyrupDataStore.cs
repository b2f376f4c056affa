/*
 * Timeline data store binding the DispenseSyrup timeline name to its entity, using the fully
 * qualified entity type name.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class DispenseSyrupDataStore : TimelineDataStore<TimelineName.DispenseSyrup, JalsaTia.SolraRio.Data.Entity.TimelineEntity.DispenseSyrup>
  {
  }
}

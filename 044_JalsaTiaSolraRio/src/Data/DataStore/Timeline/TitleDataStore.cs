/*
 * Timeline data store binding the Title timeline name to TimelineEntity.Title, with no added
 * members.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class TitleDataStore : TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
  {
  }
}

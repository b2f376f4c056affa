/*
 * Concrete TimelineDataStore for TimelineName.Title paired with TimelineEntity.Title; it declares
 * no members of its own.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.DataStore.Timeline
{
    public class TitleDataStore : TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
    {
    }
}

/*
 * Concrete TimelineDataStore for TimelineName.SoybeanScreening paired with
 * TimelineEntity.SoybeanScreening; it adds no members of its own.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.DataStore.Timeline
{
    public class SoybeanScreeningDataStore : TimelineDataStore<TimelineName.SoybeanScreening, TimelineEntity.SoybeanScreening>
    {
    }
}

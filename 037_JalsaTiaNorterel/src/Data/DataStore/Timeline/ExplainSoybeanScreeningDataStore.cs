/*
 * Concrete TimelineDataStore for TimelineName.ExplainSoybeanScreening paired with
 * TimelineEntity.ExplainSoybeanScreening; the class body is empty and adds nothing.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.DataStore.Timeline
{
    public class ExplainSoybeanScreeningDataStore : TimelineDataStore<TimelineName.ExplainSoybeanScreening, TimelineEntity.ExplainSoybeanScreening>
    {
    }
}

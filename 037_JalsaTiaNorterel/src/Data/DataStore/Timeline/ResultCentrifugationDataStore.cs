/*
 * Concrete TimelineDataStore for TimelineName.ResultCentrifugation paired with
 * TimelineEntity.ResultCentrifugation; the class body is empty and adds nothing.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.DataStore.Timeline
{
    public class ResultCentrifugationDataStore : TimelineDataStore<TimelineName.ResultCentrifugation, TimelineEntity.ResultCentrifugation>
    {
    }
}

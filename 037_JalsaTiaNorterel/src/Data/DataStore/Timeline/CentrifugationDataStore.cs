/*
 * Gives TimelineDataStore a concrete type for TimelineName.Centrifugation paired with
 * TimelineEntity.Centrifugation; it adds no members of its own.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.DataStore.Timeline
{
    public class CentrifugationDataStore : TimelineDataStore<TimelineName.Centrifugation,TimelineEntity.Centrifugation>
    {
    }
}

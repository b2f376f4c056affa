/*
 * Closes the timeline data store over the Step timeline name and Step timeline entity, adding
 * nothing else.
 */
using UnityEngine;

using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;

using JalsaTia.Velnedex.Domain.Enumerates.Workshop;

using JalsaTia.Velnedex.Data.Entity.Workshop;

namespace JalsaTia.Velnedex.Data.DataStore.Timeline.Workshop
{
    public class StepDataStore : TimelineDataStore<TimelineName.Step, TimelineEntity.Step>
    {
    }

}

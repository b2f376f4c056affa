/*
 * Closes the timeline data store over the StepFinish timeline name and StepFinish timeline entity,
 * adding nothing else.
 */
using UnityEngine;

using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;

using JalsaTia.Velnedex.Domain.Enumerates.Workshop;

using JalsaTia.Velnedex.Data.Entity.Workshop;

namespace JalsaTia.Velnedex.Data.DataStore.Timeline.Workshop
{
    public class StepFinishDataStore : TimelineDataStore<TimelineName.StepFinish, TimelineEntity.StepFinish>
    {
    }

}

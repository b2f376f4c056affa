/*
 * Closes the timeline data store over the Boil timeline name and Boil timeline entity, adding
 * nothing else.
 */
using UnityEngine;

using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;

using JalsaTia.Velnedex.Domain.Enumerates.Workshop;

using JalsaTia.Velnedex.Data.Entity.Workshop;

namespace JalsaTia.Velnedex.Data.DataStore.Timeline.Workshop
{
    public class BoilDataStore : TimelineDataStore<TimelineName.Boil, TimelineEntity.Boil>
    {
    }

}

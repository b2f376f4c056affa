/*
 * Closes the timeline data store over the Knead timeline name and Knead timeline entity, adding
 * nothing else.
 */
using UnityEngine;

using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;

using JalsaTia.Velnedex.Domain.Enumerates.Workshop;

using JalsaTia.Velnedex.Data.Entity.Workshop;

namespace JalsaTia.Velnedex.Data.DataStore.Timeline.Workshop
{
    public class KneadDataStore : TimelineDataStore<TimelineName.Knead, TimelineEntity.Knead>
    {
    }

}

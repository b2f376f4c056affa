/*
 * Closes the timeline data store over the Common TitleParent name and entity, though it sits in
 * the Workshop namespace.
 */
using UnityEngine;

using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;

using JalsaTia.Velnedex.Domain.Enumerates.Common;

using JalsaTia.Velnedex.Data.Entity.Common;

namespace JalsaTia.Velnedex.Data.DataStore.Timeline.Workshop
{
    public class TitleParentDataStore : TimelineDataStore<TimelineName.TitleParent, TimelineEntity.TitleParent>
    {
    }

}

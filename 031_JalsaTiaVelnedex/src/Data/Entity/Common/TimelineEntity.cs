/*
 * Nests one serializable entity class each for the Title and TitleParent timeline names, closing
 * the library's generic TimelineEntity over that name type.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Velnedex.Domain.Enumerates.Common;
using System;

namespace JalsaTia.Velnedex.Data.Entity.Common
{
    public static class TimelineEntity
    {
        [Serializable]
        public class Title : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Title>
        {
        }

        [Serializable]
        public class TitleParent : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.TitleParent>
        {
        }
    }
}

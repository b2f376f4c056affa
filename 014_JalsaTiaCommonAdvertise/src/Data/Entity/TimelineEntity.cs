/*
 * Groups one serializable CAFU timeline entity per advertise timeline name, so each timeline data
 * store can name its entity type, for example TimelineEntity.FinishAdvertise.
 */
using System;
using TimelineName = JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName;

namespace JalsaTia.Common.Advertise.Data.Entity
{
    public static class TimelineEntity
    {
        [Serializable]
        public class FinishAdvertise : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.FinishAdvertise> {}

        [Serializable]
        public class TitleAdvertise : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.TitleAdvertise> {}
    }
}

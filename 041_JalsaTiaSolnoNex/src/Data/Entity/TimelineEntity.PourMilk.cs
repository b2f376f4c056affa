/*
 * Adds the PourMilk timeline entity to the partial TimelineEntity class, keyed by
 * TimelineName.PourMilk through its generic base.
 */
using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public static partial class TimelineEntity
    {
        [Serializable]
        public class PourMilk : TimelineEntity<TimelineName.PourMilk>
        {
        }
    }
}

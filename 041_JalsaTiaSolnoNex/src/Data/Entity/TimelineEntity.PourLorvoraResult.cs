using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public static partial class TimelineEntity
    {
        /// <summary>
        /// Timeline entity keyed by TimelineName.PourLorvoraResult.
        /// </summary>
        [Serializable]
        public class PourLorvoraResult : TimelineEntity<TimelineName.PourLorvoraResult>
        {
        }
    }
}

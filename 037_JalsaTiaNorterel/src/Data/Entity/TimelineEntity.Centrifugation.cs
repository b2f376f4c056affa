/*
 * Serializable subclass of TimelineEntity fixed to TimelineName.Centrifugation, pairing a name
 * from that enum with a PlayableDirector.
 */
using System;
using UnityEngine;
using CAFU.Core.Data.Entity;
using JalsaTia.Norterel.Application;
using CAFU.Timeline.Data.Entity;

namespace JalsaTia.Norterel.Data.Entity
{
    public static partial class TimelineEntity
    {
        [Serializable]
        public class Centrifugation : TimelineEntity<TimelineName.Centrifugation> 
        {
        }
    }
}

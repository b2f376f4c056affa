/*
 * Serializable timeline entity for the DispenseOintment timeline name, nested in the partial
 * TimelineEntity class that collects every such entity.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    public static partial class TimelineEntity
    {
        [Serializable]
        public class DispenseOintment : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.DispenseOintment>
        {
        }
    }
}

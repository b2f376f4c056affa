/*
 * Serializable timeline entity for the DispensePowderPack timeline name, nested in the partial
 * TimelineEntity class beside the other timeline entities.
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
        public class DispensePowderPack : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.DispensePowderPack>
        {
        }
    }
}

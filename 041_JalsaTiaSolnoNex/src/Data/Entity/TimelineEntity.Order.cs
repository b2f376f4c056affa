/*
 * Adds the Order timeline entity to the partial TimelineEntity class, keyed by TimelineName.Order
 * through its generic base.
 */
using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public static partial class TimelineEntity
    {
        [Serializable]
        public class Order : TimelineEntity<TimelineName.Order>
        {
        }
    }
}

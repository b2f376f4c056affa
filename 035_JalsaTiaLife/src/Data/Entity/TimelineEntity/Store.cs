/*
 * Adds to the partial TimelineEntity container a serializable timeline entity keyed by Store.
 */
using UnityEngine;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.Entity { public static partial class TimelineEntity
{
    [System.Serializable]
    public class Store : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Store>
    {
    }
} }

/*
 * Adds to the partial TimelineEntity container a serializable timeline entity keyed by Stamp.
 */
using UnityEngine;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.Entity { public static partial class TimelineEntity
{
    [System.Serializable]
    public class Stamp : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Stamp>
    {
    }
} }

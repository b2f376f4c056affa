/*
 * Nests the Title timeline entity, keyed by TimelineName.Title, in the shared partial
 * TimelineEntity class.
 */
using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Data.Entity { public static partial class TimelineEntity
{
    [Serializable]
    public class Title : TimelineEntity<TimelineName.Title> { }
} }

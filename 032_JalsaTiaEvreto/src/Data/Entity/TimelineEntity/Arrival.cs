/*
 * Declares Arrival inside the partial TimelineEntity holder as a serializable timeline entity
 * keyed by the Arrival timeline name type. The Arrival data store uses it.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Application.Enumerate.TimelineName;

namespace JalsaTia.Evreto.Data.Entity { public static partial class TimelineEntity
{
    [Serializable]
    public class Arrival :
        TimelineEntity<Application.Enumerate.TimelineName.Arrival>
    {}
} }

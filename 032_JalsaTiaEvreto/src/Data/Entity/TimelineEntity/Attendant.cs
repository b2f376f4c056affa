/*
 * Declares Attendant inside the partial TimelineEntity holder as a serializable timeline entity
 * keyed by the Attendant timeline name type. The Attendant data store uses it.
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
    public class Attendant :
        TimelineEntity<Application.Enumerate.TimelineName.Attendant>
    {}
} }

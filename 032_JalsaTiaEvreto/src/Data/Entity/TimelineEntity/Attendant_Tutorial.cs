/*
 * Declares Attendant_Tutorial inside the partial TimelineEntity holder as a serializable entity
 * keyed by the Attendant_Tutorial timeline name type. Its data store uses it.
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
    public class Attendant_Tutorial :
        TimelineEntity<Application.Enumerate.TimelineName.Attendant_Tutorial>
    {}
} }

/*
 * Declares a serializable timeline entity tied to the Unlock timeline name, with no members of its
 * own.
 */
using System;
using UnityEngine;
using CAFU.Timeline.Data.Entity;
using UniRx;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Data.Entity { public static partial class TimelineEntity
{
    [Serializable]
    public class Unlock : TimelineEntity<TimelineName.Unlock>
    {
    }
} }

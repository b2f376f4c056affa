using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity { public static partial class TimelineEntity
{
    /// <summary>
    ///     Clearタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class Clear : TimelineEntity<TimelineName.Clear>
    {
    }
} }

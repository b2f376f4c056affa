using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity { public static partial class TimelineEntity
{
    /// <summary>
    ///     StampListタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class StampList : TimelineEntity<TimelineName.StampList>
    {
    }
} }

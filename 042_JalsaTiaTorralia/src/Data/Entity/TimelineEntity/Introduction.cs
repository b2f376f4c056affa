using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity.TimelineEntity
{
    /// <summary>
    ///     Introductionタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class Introduction : TimelineEntity<TimelineName.Introduction>
    {
    }
}

using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity.TimelineEntity
{
    /// <summary>
    ///     ResultRewardStampタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class ResultRewardStamp : TimelineEntity<TimelineName.ResultRewardStamp>
    {
    }
}

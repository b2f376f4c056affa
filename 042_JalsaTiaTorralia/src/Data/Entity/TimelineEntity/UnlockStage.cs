using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity.TimelineEntity
{
    /// <summary>
    ///     UnlockStageタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class UnlockStage : TimelineEntity<TimelineName.UnlockStage>
    {
    }
}

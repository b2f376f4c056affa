using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity.TimelineEntity
{
    /// <summary>
    ///     TitleParentタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class TitleParent : TimelineEntity<TimelineName.TitleParent>
    {
    }
}

using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity.TimelineEntity
{
    /// <summary>
    ///     Stampタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class Stamp : TimelineEntity<TimelineName.Stamp>
    {
    }
}

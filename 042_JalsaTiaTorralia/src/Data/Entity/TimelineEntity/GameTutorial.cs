using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Data.Entity.TimelineEntity
{
    /// <summary>
    ///     GameTutorialタイムラインエンティティ
    /// </summary>
    [Serializable]
    public class GameTutorial : TimelineEntity<TimelineName.GameTutorial>
    {
    }
}

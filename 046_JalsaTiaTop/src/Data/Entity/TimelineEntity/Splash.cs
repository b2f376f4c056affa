/*
 * Empty serializable timeline entity bound to the Splash timeline name through its generic base.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Top.Application.Enumerate;

namespace JalsaTia.Top.Data.Entity { public static partial class TimelineEntity
{
    [System.Serializable]
    public class Splash : TimelineEntity<TimelineName.Splash>
    {
    }
} }

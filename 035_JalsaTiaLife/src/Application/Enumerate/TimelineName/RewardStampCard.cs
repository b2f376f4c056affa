/*
 * Names the Show and ShowComplete timelines of the reward stamp card scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum RewardStampCard
    {
        Show,
        ShowComplete
    }
} }

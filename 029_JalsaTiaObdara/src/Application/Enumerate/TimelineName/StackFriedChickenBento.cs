/*
 * Timeline names for stacking the fried chicken bento: show, eight put steps and clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum StackFriedChickenBento
    {
        Show,
        Put1,
        Put2_ShowUI,
        Put3_ShowUI,
        Put4,
        Put5,
        Put6,
        Put7,
        Put8,
        Clear,
    }
} }

/*
 * Special bento stacking timelines: one side-dish entry per food category, two button shows, and
 * clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum StackSpecialBento
    {
        Rice_Sidedish,
        Main_Sidedish,
        Large_Sidedish,
        Small_Sidedish,
        Show_ButtonNext,
        Show_ButtonClear,
        Clear,
    }
} }

/*
 * Timeline names for stacking the chicken tatsuta bento: show, seven puts, clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum StackChickenTatsutaBento
    {
        Show,
        Put1,
        Put2_ShowUI,
        Put3_ShowUI,
        Put4,
        Put5,
        Put6_ShowUI,
        Put7,
        Clear,
    }
} }

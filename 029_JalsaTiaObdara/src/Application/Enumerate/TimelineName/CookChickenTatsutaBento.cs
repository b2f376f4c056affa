/*
 * Timeline names for chicken tatsuta cooking: show, ladle out, clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum CookChickenTatsutaBento
    {
        Show,
        Ladleout,
        Clear,
    }
} }

/*
 * Timeline names for fried chicken cooking: show, three puts, ladle out, clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum CookFriedChickenBento
    {
        Show,
        Put1,
        Put2,
        Put3,
        Ladleout,
        Clear,
    }
} }

/*
 * Names the single Show timeline of the title scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Title
    {
        Show,
    }
} }

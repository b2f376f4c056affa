/*
 * Names the single Show timeline of the finish scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Finish
    {
        Show,
    }
} }

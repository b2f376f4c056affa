/*
 * Names the single Show timeline of the subject scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Subject
    {
        Show,
    }
} }

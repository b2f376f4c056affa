/*
 * Names the single Show timeline of the character selection scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Character
    {
        Show,
    }
} }

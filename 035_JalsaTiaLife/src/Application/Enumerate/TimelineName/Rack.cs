/*
 * Names the Show and Clear timelines of the food rack scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Rack
    {
        Show,
        Clear,
    }
} }

/*
 * Adds an enum Splash, whose one member is also Splash, to the partial TimelineName class.
 */
namespace JalsaTia.Top.Application.Enumerate { public static partial class TimelineName
{
    public enum Splash
    {
        Splash
    }
} }

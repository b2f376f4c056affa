/*
 * Adds the Stamp enum, which has no members, to the partial TimelineName class.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Stamp
    {
    }
} }

/*
 * Names the Jump and Stop animation parameters used by a rack product set.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class AnimationParameterName { public static partial class Rack
{
    public enum ProductSet
    {
        Jump,
        Stop
    }
} } }

/*
 * Holds a single Stop animation parameter name for the store corner button.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class AnimationParameterName { public static partial class Store
{
    public enum CornerButton
    {
        Stop
    }
} } }

/*
 * Names the Show, Hide and Drop animation parameters of a rack product button.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class AnimationParameterName { public static partial class Rack
{
    public enum ButtonProduct
    {
        Show,
        Hide,
        Drop
    }
} } }

/*
 * Rack-scope Subject names, Clear and Show, kept apart from Store.Subject by the nested Rack
 * partial class.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class AnimationParameterName { public static partial class Rack
{
    /// <summary>
    /// Animationで使われる、Booleanのパラメータを定義します。
    /// </summary>
    public enum Subject
    {
        Clear,
        Show
    }
} } }

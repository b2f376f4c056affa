/*
 * Store-scope Subject names, Clear and Show, kept apart from Rack.Subject by the nested Store
 * partial class.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class AnimationParameterName { public static partial class Store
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

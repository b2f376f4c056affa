/*
 * Tween loop modes; none is zero, so it is the default.
 */
namespace ZennoVik.Tweens
{
    public enum LoopType
    {
        none,
        loop,
        pingPong,
    }
}

/*
 * Swipe direction for ointment mixing; None is the zero default.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum OintmentMixingSwipeType
    {
        None,
        Left,
        Right
    }
}

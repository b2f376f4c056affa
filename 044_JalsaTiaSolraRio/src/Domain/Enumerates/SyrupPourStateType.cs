/*
 * Syrup pouring progress: prepared, first pour, second pour, finished.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum SyrupPourStateType
    {
        Prepared,
        First,
        Second,
        Finished,
    }
}

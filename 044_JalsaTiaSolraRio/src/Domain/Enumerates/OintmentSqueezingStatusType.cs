/*
 * Squeezing progress in declaration order: three blue steps, three white steps, then finished.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum OintmentSqueezingStatusType
    {
        none,
        blue_1,
        blue_2,
        blue_3,
        white_1,
        white_2,
        white_3,
        finished
    }
}

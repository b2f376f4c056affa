/*
 * Two bowl kinds, initial and mix; Initial is the zero default.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum BowlType
    {
        Initial,
        Mix,
    }
}

/*
 * The two powder colours, white and orange; White is zero.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum PowderType
    {
        White,
        Orange
    }
}

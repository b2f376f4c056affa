/*
 * Lists RestType values: Full is 0, Tired is 1, StomachAche is 2.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum RestType
    {
        Full = 0,
        Tired = 1,
        StomachAche = 2,
    }
}

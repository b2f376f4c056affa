/*
 * Lists BackType values; Fall is an alias sharing FallDown's value 0.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum BackType
    {
        FallDown = 0,
        Toillet = 1,
        Fall = FallDown,

    }
}

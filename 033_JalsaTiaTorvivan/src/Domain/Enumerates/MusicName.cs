/*
 * Music tracks by name; the wash-hands controller starts Main on entry.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates
{
    public enum MusicName
    {
        Main,
        Jump,
        KickShoe
    }
}

/*
 * Clerk kinds, with a plain and a player entry for man and woman.
 */
namespace JalsaTia.Obdara.Application.Enumerate
{
    public enum ClerkType
    {
        Man,
        Woman,
        ManPlayer,
        WomanPlayer,
    }
}

/*
 * Marks a KickShoe player as computer-controlled or human-controlled.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.KickShoe
{
    public enum PlayerType
    {
        Computer,
        Human
    }
}

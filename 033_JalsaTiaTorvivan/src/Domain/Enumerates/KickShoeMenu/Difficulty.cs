/*
 * KickShoe menu difficulties, with implicit values 0 to 2 in declaration order.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.KickShoeMenu
{
    public enum Difficulty
    {
        Easy,
        Normal,
        Hard
    }
}

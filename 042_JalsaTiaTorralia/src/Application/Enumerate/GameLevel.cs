/*
 * Three levels from Easy to Hard; Enum.GetValues returns them in this order.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum GameLevel
    {
        Easy,
        Normal,
        Hard
    }
}

/*
 * JumpCircle levels, with implicit values 0 to 3 in declaration order.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.JumpCircle
{
    public enum LevelType
    {
        Approach,
        Easy,
        Normal,
        Difficult,
    }
}

/*
 * Positions a JumpCircle player can hold, stored in IJumpCirclePlayerModel.PositionType.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.JumpCircle
{
    public enum PositionType
    {
        Up,
        Middle,
        Down,
    }
}

/*
 * Jump kinds that IJumpCirclePlayerModel holds as its current and next jump.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.JumpCircle
{
    public enum JumpType
    {
        Default,
        Up,
        Down,
        Skip,
    }
}

/*
 * Model contract that holds the player's current jump, the next jump and the player's position. A
 * flag controls whether the next jump may still be set.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IJumpCirclePlayerModel : IModel
    {
        JumpType CurrentJumpType { get; set; }
        JumpType NextJumpType { get; set; }
        PositionType PositionType { get; set; }
        bool CanSetNextJumpType { get; set; }
    }
}

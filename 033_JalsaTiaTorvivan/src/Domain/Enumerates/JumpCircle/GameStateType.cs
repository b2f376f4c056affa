/*
 * JumpCircle game phases, observed through IJumpCircleGameStateModel's reactive property.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.JumpCircle
{
    public enum GameStateType
    {
        Tutorial,
        Ready,
        Play,
        Result,
    }
}

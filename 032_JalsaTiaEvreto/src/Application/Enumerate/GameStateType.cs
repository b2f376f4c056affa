/*
 * Run or Pause state, reported by ITimerUseCase.GameState; default is Run.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum GameStateType
  {
    Run,
    Pause
  }
}

/*
 * Lists TurnState values, implicitly Dice 0, Event 1 and Finished 2.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum TurnState
    {
        Dice,
        Event,
        Finished,
    }
}

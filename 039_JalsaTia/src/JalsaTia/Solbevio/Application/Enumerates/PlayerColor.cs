/*
 * Lists PlayerColor values: Red is 0, Blue is 1, Yellow is 2.
 */
#region Namespace
#endregion

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum PlayerColor
    {
        Red = 0,
        Blue = 1,
        Yellow = 2,
    }
}

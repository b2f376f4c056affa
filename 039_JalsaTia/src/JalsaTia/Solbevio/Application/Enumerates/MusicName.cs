/*
 * Lists MusicName values: Title is 0 and Game is 1.
 */
#region Namespace
#endregion

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum MusicName
    {
        Title = 0,
        Game = 1,
    }
}

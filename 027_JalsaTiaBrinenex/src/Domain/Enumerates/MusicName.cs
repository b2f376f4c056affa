/*
 * Lists the two background music tracks by name.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// BGM
    /// </summary>
    public enum MusicName
    {   
        Main,
        Game,
    }
}

/*
 * Names three background music tracks, valued 0 to 2 by position.
 */
namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// BGM名
    /// </summary>
    public enum MusicName
    {
        Udon,
        Negi,

        Main
    }
}

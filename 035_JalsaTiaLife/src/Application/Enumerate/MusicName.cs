/*
 * Names the music tracks; only the main background track is defined.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum MusicName
    {
        BgmMain,
    }
}

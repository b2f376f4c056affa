/*
 * Two music track names; ToString returns each enumerator name unchanged.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum MusicName
    {
        bgm_1,
        bgm_2
    }
}

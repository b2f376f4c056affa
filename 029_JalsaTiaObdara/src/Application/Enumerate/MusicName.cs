/*
 * Background music tracks; the title Controller plays Bgm1 on start.
 */
namespace JalsaTia.Obdara.Application.Enumerate
{
    public enum MusicName
    {
        Bgm1,
        Bgm2,
        Bgm3,
    }
}

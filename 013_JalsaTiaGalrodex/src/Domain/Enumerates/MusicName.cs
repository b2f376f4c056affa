/*
 * Music track names with fixed values 0 to 2, passed to the presenter's PlayMusic.
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public enum MusicName
    {
        Main = 0,
        Wrap = 1,
        Ziploc = 2,
    }
}

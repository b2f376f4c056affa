/*
 * Timeline names for nori bento cooking: show, put, ladle out, clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum CookNoriBento
    {
        Show,
        Put,
        Ladleout,
        Clear,
    }
} }

/*
 * Timeline names for stacking the nori bento: show, six puts, clear.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum StackNoriBento
    {
        Show,
        Put1,
        Put2,
        Put3,
        Put4,
        Put5,
        Put6,
        Clear,
    }
} }

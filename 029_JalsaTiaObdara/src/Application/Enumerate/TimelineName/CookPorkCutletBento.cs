/*
 * Timeline names for the pork cutlet bento cooking scene, six entries.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum CookPorkCutletBento
    {
        Show,
        Put1,
        Put2_Show,
        Put3_Show,
        Put4,
        Clear,
    }
} }

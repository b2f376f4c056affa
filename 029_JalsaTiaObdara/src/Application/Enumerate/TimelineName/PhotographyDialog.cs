/*
 * Show and hide timelines for the photography dialog scene.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum PhotographyDialog
    {
        Show,
        Hide,
    }
} }

/*
 * Timeline names for the photography scene, including shoot and reshoot.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum Photography
    {
        Show,
        Shoot,
        Reshoot,
        Next,
        Clear,
    }
} }

/*
 * Controller plays Show on start and unloads the scene when Hide stops.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum TitleParent
    {
        Show,
        Hide,
    }
} }

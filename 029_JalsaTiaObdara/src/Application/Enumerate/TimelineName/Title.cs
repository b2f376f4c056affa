/*
 * Title scene timeline; ButtonStart and Controller both react when Show stops.
 */
namespace JalsaTia.Obdara.Application.Enumerate { public static partial class TimelineName
{
    public enum Title
    {
        Show,
    }
} }

/*
 * Names the single Show timeline of the payment (register) scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum Payment
    {
        Show,
    }
} }

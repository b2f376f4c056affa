/*
 * Names the Show and Hide timelines of the card detail scene.
 */
namespace JalsaTia.Life.Application.Enumerate { public static partial class TimelineName
{
    public enum CardDetail
    {
        Show,
        Hide,
    }
} }

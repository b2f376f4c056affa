/*
 * Five balloon colors, numbered zero through four in declaration order.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum BalloonColor
    {
        Blue,
        Green,
        Pink,
        Purple,
        Yellow
    }
}

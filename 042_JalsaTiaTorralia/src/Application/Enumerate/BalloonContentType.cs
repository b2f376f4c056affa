/*
 * Two balloon content kinds: Image is zero, Text is one.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum BalloonContentType
    {
        Image,
        Text
    }
}

/*
 * Lists FakerType values with explicit integers from 0 to 3.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum FakerType
    {
        GoldFish = 0,
        RingThrowingFree = 1,
        RingThrowing = 2,
        Yoyo = 3,
    }
}

/*
 * Lists LostMoneyType values: Dog is 0 and PocketHole is 1.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum LostMoneyType
    {
        Dog = 0,
        PocketHole = 1,
    }
}

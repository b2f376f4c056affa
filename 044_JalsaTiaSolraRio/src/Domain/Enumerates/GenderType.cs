/*
 * Two gender values carried by the person model; Male is zero.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum GenderType
    {
        Male,
        Female,
    }
}

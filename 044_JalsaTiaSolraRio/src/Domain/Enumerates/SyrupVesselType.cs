/*
 * The two syrup vessels, bottle and cylinder; Bottle is zero.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum SyrupVesselType
    {
        Bottle,
        Cylinder
    }
}

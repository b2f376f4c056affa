/*
 * Three tank kinds, TankA to TankC, with underlying values 0 to 2.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum GasTankType
    {
        TankA,
        TankB,
        TankC,
    }
}

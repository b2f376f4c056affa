/*
 * Three gas cloud kinds, GasA to GasC, valued 0 to 2.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum GasCloudType
    {
        GasA,
        GasB,
        GasC,
    }
}

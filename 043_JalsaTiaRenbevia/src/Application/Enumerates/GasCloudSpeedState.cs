/*
 * Speed states declared from Idle up to SuperSpeed, valued 0 to 3.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum GasCloudSpeedState
    {
        Idle,
        NormalSpeed,
        MediumSpeed,
        SuperSpeed,
    }
}

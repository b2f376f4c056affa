/*
 * Four music track names; the tanker arrival Controller plays TransportGas.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum MusicName
    {
        MiningGas,
        TransmissionGas,
        TransportGas,
        Evaluation
    }
}

/*
 * Scene identifiers grouped by game stage. Values follow declaration order starting with Title at
 * 0, so inserting or reordering a member shifts the number of every member after it.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum SceneName
    {
        Title,

        Menu,

        Map,

        MiningGas,
        MiningGas_Drill,
        MiningGas_Pump,
        MiningGas_Result,

        TransmissionGas,
        TransmissionGas_Result,
        TransmissionGas_Tutorial,
        LoadedOnTanker,

        TransportGas,
        TransportGas_Challenge,
        TransportGas_ChallengeResult,
        TransportGas_Tutorial,
        TransportGas_Result,
        TransportGas_TankerArrive,
        TransportGas_TruckStart,
        Wipe,

        ChallengeHighestScore,

        Evaluation,
        Title_Parent,
    }

}

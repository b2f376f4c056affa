/*
 * The game's scenes, valued zero to sixteen. Each mini-game has a play, result and tutorial entry.
 * IEvaluationRegulationDataStore and IEvaluationResultModel both key on these values.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum SceneName
    {
        Title = 0,
        Menu = 1,
        Practice = 2,
        Order = 3,
        ChoiceLorvora = 4,
        PourLorvora = 5,
        PourLorvora_Result = 6,
        PourLorvora_Tutorial = 7,
        PourMilk = 8,
        PourMilk_Result = 9,
        PourMilk_Tutorial = 10,
        DropFruit = 11,
        DropFruit_Result = 12,
        DropFruit_Tutorial = 13,
        Finish = 14,
        Munch = 15,
        Munch_Advertise = 16
    }
}

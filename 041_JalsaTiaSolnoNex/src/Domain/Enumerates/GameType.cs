/*
 * The three mini-games, named like their play scenes in SceneName.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum GameType
    {
        PourLorvora = 0,
        PourMilk = 1,
        DropFruit = 2
    }
}

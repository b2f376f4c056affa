/*
 * Background music tracks; both controllers shown here play Morning on start.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum MusicName
    {
        Morning = 0,
        Cook = 1,
        Fruit = 2,
        Lorvora = 3
    }
}

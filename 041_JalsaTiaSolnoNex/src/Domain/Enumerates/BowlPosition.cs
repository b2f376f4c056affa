/*
 * Three bowl slots, left to right, valued zero to two.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum BowlPosition
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}

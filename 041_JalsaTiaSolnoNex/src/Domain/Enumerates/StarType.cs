/*
 * Star ratings with Star3 as zero, so a lower value means more stars.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum StarType
    {
        Star3 = 0,
        Star2 = 1,
        Star1 = 2
    }
}

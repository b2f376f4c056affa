/*
 * The three outcomes of a fill: insufficient, filled or overflowing.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum FillingStatus
    {
        Insufficient = 0,
        Filled = 1,
        Overflow = 2
    }
}

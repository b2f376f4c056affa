/*
 * Fill levels from empty up to large; the last three also back HelpingType.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum FillAmount
    {
        Empty = 0,
        Fill01 = 1,
        Fill02 = 2,
        Small = 3,
        Medium = 4,
        Large = 5
    }
}

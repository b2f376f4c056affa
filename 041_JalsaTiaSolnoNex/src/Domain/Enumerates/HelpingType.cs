/*
 * The values copy FillAmount's, so (FillAmount)HelpingType.Medium gives Medium, 4.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum HelpingType
    {
        Small = FillAmount.Small,
        Medium = FillAmount.Medium,
        Large = FillAmount.Large
    }
}

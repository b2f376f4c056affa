/*
 * Normal or practice play, held in IPlayModeModel's settable property.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum PlayMode
    {
        Normal = 0,
        Practice = 1
    }
}

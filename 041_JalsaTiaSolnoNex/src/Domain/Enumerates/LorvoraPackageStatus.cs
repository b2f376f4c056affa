/*
 * Package states in ascending order: closed, open, one grabbed, all grabbed.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum LorvoraPackageStatus
    {
        Close = 0,
        Open = 1,
        GrabOne = 2,
        GrabAll = 3
    }
}

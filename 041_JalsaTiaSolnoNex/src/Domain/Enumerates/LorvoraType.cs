/*
 * Four lorvora varieties, used by ILorvoraModel and by each order.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum LorvoraType
    {
        Frost = 0,
        Chocolate = 1,
        Plain = 2,
        Ring = 3
    }
}

/*
 * What gets poured; IOrderModel maps each kind to a helping size.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum PourType
    {
        Lorvora = 0,
        Milk = 1
    }
}

/*
 * Six fruit kinds, used by IFruitModel and as values in IOrderModel's fruit map.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum FruitType
    {
        Orange = 0,
        Apple = 1,
        Banana = 2,
        Strawberry = 3,
        Kiwi = 4,
        Pineapple = 5
    }
}

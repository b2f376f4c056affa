/*
 * Two fruit slots; Top and Bottom are aliases equal to First and Second.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum FruitIndex
    {
        First = 0,
        Second = 1,
        Top = First,
        Bottom = Second
    }
}

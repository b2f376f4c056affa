/*
 * Lists twelve order stages from Wait to End; each Start has a matching End, and Tempura adds a
 * ReGet step between its two.
 */
using UnityEngine;

namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// オーダー状態
    /// </summary>
    public enum OrderState
    {
        Wait,
        Start,
        UdonOrderStart,
        UdonOrderEnd,
        DishesStart,
        DishesEnd,
        TempuraOrderStart,
        TempuraOrderReGet,
        TempuraOrderEnd,
        RiceBallOrderStart,
        RiceBallOrderEnd,
        End
    }
}

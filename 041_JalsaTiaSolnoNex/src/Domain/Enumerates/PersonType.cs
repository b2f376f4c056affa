/*
 * Three people, used as keys by IOrderModel and IPersonModel.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum PersonType
    {
        Father = 0,
        Mother = 1,
        Brother = 2
    }
}

/*
 * Kinds of flake; ILorvoraModel carries one as its FlakeType.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public enum FlakeType
    {
        Normal = 0,
        Chocolate = 1,
        Ring = 2
    }
}

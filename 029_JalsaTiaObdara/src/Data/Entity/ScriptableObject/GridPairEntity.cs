/*
 * Serializable pair linking a special-bento GridType to a two-dimensional integer vector value.
 */
using System;
using CAFU.Generics.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class GridPairEntity : GenericPairEntity<GridType, Vector2Int>
    { }
}

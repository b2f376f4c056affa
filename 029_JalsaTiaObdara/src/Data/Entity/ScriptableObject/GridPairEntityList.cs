/*
 * ScriptableObject asset holding the list of GridType to integer-vector pairs, built on the
 * generic entity-list base.
 */
using CAFU.Generics.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class GridPairEntityList : ScriptableObjectGenericEntityList<GridPairEntity>
    { }
}

/*
 * ScriptableObject asset listing menu-type to menu-data pairs for lookup.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class MenuPairEntityList : ScriptableObjectGenericListEntity<MenuPairEntity>
    { }
}

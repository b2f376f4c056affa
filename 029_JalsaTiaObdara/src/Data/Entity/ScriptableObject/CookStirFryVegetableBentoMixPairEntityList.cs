/*
 * ScriptableObject asset holding the list of float-keyed stir-fry mix entries.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class CookStirFryVegetableBentoMixPairEntityList : ScriptableObjectGenericListEntity<CookStirFryVegetableBentoMixPairEntity>
    { }
}

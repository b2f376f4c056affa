/*
 * Serializable pair keying a stir-fry mix entity by a float value set in the inspector.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class CookStirFryVegetableBentoMixPairEntity : GenericPairEntity<float, CookStirFryVegetableBentoMixEntity>
    { }
}

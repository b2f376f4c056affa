/*
 * ScriptableObject list pairing each PersonType with a GameObject prefab. The serializable pair
 * type it holds is declared below.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class FamilyOrderPrefabEntityList : ScriptableObjectGenericPairEntityList<FamilyOrderPrefabEntity>
    {
    }

    [Serializable]
    public class FamilyOrderPrefabEntity : GenericPairEntity<PersonType, GameObject>
    {
    }
}

/*
 * Pairs each FishType with a GameObject prefab. The ScriptableObject list type stores these pairs
 * as an asset.
 */
using CAFU.Generics.Data.Entity;
using System;
using UnityEngine;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class FishPrefabEntityList : ScriptableObjectGenericPairEntityList<FishPrefabEntity> { }

    [Serializable]
    public class FishPrefabEntity : GenericPairEntity<FishType, GameObject> { }
}

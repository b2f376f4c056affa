/*
 * Pairs each FishType with its sprite. The ScriptableObject list type stores these pairs as an
 * asset.
 */
using CAFU.Generics.Data.Entity;
using System;
using UnityEngine;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class FishImageEntityList : ScriptableObjectGenericPairEntityList<FishImageEntity> { }

    [Serializable]
    public class FishImageEntity : GenericPairEntity<FishType, Sprite> { }
}

/*
 * Pairs each FishType with its name plate sprite. The ScriptableObject list type stores these
 * pairs as an asset.
 */
using CAFU.Generics.Data.Entity;
using System;
using UnityEngine;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class FishNamePlateImageEntityList : ScriptableObjectGenericPairEntityList<FishNamePlateImageEntity> { }

    [Serializable]
    public class FishNamePlateImageEntity : GenericPairEntity<FishType, Sprite> { }
}

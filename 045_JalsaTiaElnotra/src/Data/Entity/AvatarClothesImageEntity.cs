/*
 * Pairs each AvatarType with a serializable list of clothes sprites. The ScriptableObject list
 * type stores these pairs as an asset.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class AvatarClothesImagePairEntityList : ScriptableObjectGenericPairEntityList<AvatarClothesImagePairEntity> { }

    [Serializable]
    public class AvatarClothesImagePairEntity : GenericPairEntity<AvatarType, AvatarClothesImageEntity> { }

    [Serializable]
    public class AvatarClothesImageEntity : GenericListEntity<Sprite> { }
}

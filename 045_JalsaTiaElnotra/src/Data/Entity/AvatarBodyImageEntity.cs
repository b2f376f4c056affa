/*
 * Wraps one body Sprite per entry, with a ScriptableObject list type that holds those entries as
 * an asset.
 */
using CAFU.Generics.Data.Entity;
using System;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class AvatarBodyImageEntityList : ScriptableObjectGenericListEntity<AvatarBodyImageEntity> { }

    [Serializable]
    public class AvatarBodyImageEntity : GenericEntity<Sprite> { }
}

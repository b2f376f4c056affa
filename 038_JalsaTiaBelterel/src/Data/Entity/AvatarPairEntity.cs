/*
 * Pairs an AvatarType with an AvatarEntity; the list type keeps such pairs in a ScriptableObject
 * asset.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class AvatarPairEntityList : ScriptableObjectGenericPairEntityList<AvatarPairEntity>
    {}

    [Serializable]
    public class AvatarPairEntity : GenericPairEntity<AvatarType, AvatarEntity>
    {}
}

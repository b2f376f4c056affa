/*
 * Pairs an AvatarType with a FriendEntity; the list keeps such pairs in a ScriptableObject asset.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class FriendPairEntityList : ScriptableObjectGenericPairEntityList<FriendPairEntity>
    {}

    [Serializable]
    public class FriendPairEntity : GenericPairEntity<AvatarType, FriendEntity>
    {}
}

/*
 * Gives an AvatarType a BaseMakeEntity whose only data is a BBCreamType, so an avatar's base
 * makeup resolves to a cream type, which BBCreamEntityList in turn pairs with a sprite.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class BaseMakeEntityList : ScriptableObjectGenericPairEntityList<BaseMakePairEntity>
    {}

    [Serializable]
    public class BaseMakePairEntity : GenericPairEntity<AvatarType, BaseMakeEntity>
    {}

    [Serializable]
    public class BaseMakeEntity : GenericEntity
    {
        [SerializeField]
        private BBCreamType bbCreamType;

        public BBCreamType BbCreamType { get { return bbCreamType; } }
    }
}

/*
 * Pairs each AvatarType with a list of head variants. Each variant holds a hair sprite, an
 * accessory flag and an accessory sprite, and a ScriptableObject list type stores the pairs as an
 * asset.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class AvatarHeadImagePairEntityList : ScriptableObjectGenericPairEntityList<AvatarHeadImagePairEntity> { }

    [Serializable]
    public class AvatarHeadImagePairEntity : GenericPairEntity<AvatarType, AvatarHeadImageEntity> { }

    [Serializable]
    public class AvatarHeadImageEntity : GenericListEntity<AvatarHeadImageEntity.AvatarHead>
    {
        /// <summary>
        /// The accessory sprite is kept independently of hasHairAccessory, so readers must check
        /// the flag themselves.
        /// </summary>
        [Serializable]
        public struct AvatarHead
        {
            [SerializeField]
            Sprite hairImage;

            [SerializeField]
            bool hasHairAccessory;

            [SerializeField]
            Sprite hairAccessoryImage;

            public Sprite HairImage => hairImage;
            public bool HasHairAccessory => hasHairAccessory;
            public Sprite HairAccessoryImage => hairAccessoryImage;
        }
    }
}

/*
 * Serializable container of every avatar sprite, edited in the inspector and read through get-only
 * properties. Body sprites form one flat list shared by all avatar types. Clothes, heads and faces
 * are grouped into per-AvatarType entries, and each entry holds its own list of variants. A
 * consumer picks the entry for a type, chooses a variant from it, and can feed the chosen
 * HeadImage and FaceImage into AvatarEntity.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// Serializable so it can be embedded as a field of a Unity asset. The null initializers are
    /// replaced by the serialized data when the asset is deserialized.
    /// </summary>
    [Serializable]
    public class AvatarImageEntity : IAvatarImageEntity
    {
        [SerializeField]
        List<Sprite> bodyImageList = null;

        [SerializeField]
        List<AvatarClothesImage> clothesImageList = null;

        [SerializeField]
        List<AvatarHeadImage> headImageList = null;

        [SerializeField]
        List<AvatarFaceImage> faceImageList = null;


        //================================================================================
        // Property
        //================================================================================
        public List<Sprite> BodyImageList
        {
            get
            {
                return bodyImageList;
            }
        }

        public List<AvatarClothesImage> ClothesImageList
        {
            get
            {
                return clothesImageList;
            }
        }

        public List<AvatarHeadImage> HeadImageList
        {
            get
            {
                return headImageList;
            }
        }

        public List<AvatarFaceImage> FaceImageList
        {
            get
            {
                return faceImageList;
            }
        }

        /// <summary>
        /// One clothes group per AvatarType. The serialized field keeps its spelling as avaarType,
        /// and the AvatarType property exposes it.
        /// </summary>
        [Serializable]
        public struct AvatarClothesImage
        {
            [SerializeField]
            AvatarType avaarType;

            [SerializeField]
            List<Sprite> clothesImageList;

            public AvatarType AvatarType => avaarType;
            public List<Sprite> ClothesImageList => clothesImageList;
        }

        [Serializable]
        public struct AvatarHeadImage
        {
            [SerializeField]
            AvatarType avatarType;

            [SerializeField]
            List<HeadImage> headImageList;

            public AvatarType AvatarType => avatarType;
            public List<HeadImage> HeadImageList => headImageList;
        }

        /// <summary>
        /// A single head variant. The accessory sprite is independent of hasHairAccessory, so
        /// readers decide from the flag whether to draw it.
        /// </summary>
        [Serializable]
        public struct HeadImage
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

        /// <summary>
        /// One face group per AvatarType. Lookups match on AvatarType and use the first matching
        /// group.
        /// </summary>
        [Serializable]
        public struct AvatarFaceImage
        {
            [SerializeField]
            AvatarType avatarType;

            [SerializeField]
            List<FaceImage> faceImageList;

            public AvatarType AvatarType => avatarType;
            public List<FaceImage> FaceImageList => faceImageList;
        }

        /// <summary>
        /// A single face variant that bundles the normal, eating and smile expressions, so one
        /// choice keeps all three consistent.
        /// </summary>
        [Serializable]
        public struct FaceImage
        {
            [SerializeField]
            Sprite normalFaceImage;

            [SerializeField]
            Sprite eatingFaceImage;

            [SerializeField]
            Sprite smileFaceImage;

            public Sprite NormalFaceImage => normalFaceImage;
            public Sprite EatingFaceImage => eatingFaceImage;
            public Sprite SmileFaceImage => smileFaceImage;
        }
    }
}

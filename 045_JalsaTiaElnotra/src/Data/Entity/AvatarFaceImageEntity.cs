/*
 * Pairs each AvatarType with a list of face variants. Each variant bundles normal, eating and
 * smile sprites, and a ScriptableObject list type stores the pairs as an asset.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    public class AvatarFaceImagePairEntityList : ScriptableObjectGenericPairEntityList<AvatarFaceImagePairEntity> { }

    [Serializable]
    public class AvatarFaceImagePairEntity : GenericPairEntity<AvatarType, AvatarFaceImageEntity> { }

    [Serializable]
    public class AvatarFaceImageEntity : GenericListEntity<AvatarFaceImageEntity.AvatarFace>
    {
        /// <summary>
        /// Serializable so Unity can edit the three private sprite fields in the inspector, while
        /// code only reads them through the properties.
        /// </summary>
        [Serializable]
        public struct AvatarFace
        {
            [SerializeField]
            Sprite normalImage;

            [SerializeField]
            Sprite eatingImage;

            [SerializeField]
            Sprite smileImage;

            public Sprite NormalImage => normalImage;
            public Sprite EatingImage => eatingImage;
            public Sprite SmileImage => smileImage;
        }
    }
}

/*
 * Serializable records of a saved avatar. Each body part is referenced by a sprite GUID string
 * rather than a sprite object, alongside the part info, the hair color and a set of face entries.
 * AvatarEntityList wraps a list of them.
 */
using System.Collections.Generic;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using CAFU.KVS.Service.Explorer;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバターのエンティティ
    /// </summary>
    [System.Serializable]
    public class AvatarEntity : IEntity {
        public AvatarInfoEntity Info;
        public string HairSpriteGUID;           // リソースのGUID
        public string HairAccessorySpriteGUID;
        public Color HairColor;
        public string BodySpriteGUID;
        public string BodyClothesSpriteGUID;
        public string ArmSpriteGUID;
        public string ArmClothesSpriteGUID;
        public string ArmLeftSpriteGUID;
        public string ArmRightSpriteGUID;
        public string LegRightSpriteGUID;
        public string LegLeftSpriteGUID;
        public string HeadSpriteGUID;
        public string HipSpriteGUID;
        /// <summary>
        /// Several faces can be stored, each pairing a sprite GUID with a FaceType.
        /// </summary>
        public FaceEntity[] Faces;
        public string FaceAccessorySpriteGUID;
    }
    public class AvatarEntityList : IEntity {
        // [None]によるnullフィルターは入れない。インデックスアクセスをできるようにしておかないと色々な処理が書きづらい。
        public List<AvatarEntity> List;
    }
}

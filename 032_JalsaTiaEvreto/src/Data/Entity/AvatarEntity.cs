/*
 * Gathers the avatar art into one ScriptableObject asset, grouped first by GenderType. For each
 * gender it holds a prefab, plus nested lists that map FaceType and GlassType to sprites and map
 * AvatarType to an AvatarImageEntity with one sprite per body part. The four lists are filled in
 * the Inspector and exposed through getters only. The leaf image entity is the one type here with
 * setters.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
    public class AvatarEntity :
        ScriptableObjectGenericEntity,
        IAvatarEntity
    {
        /// <summary>
        /// One prefab GameObject paired with each GenderType.
        /// </summary>
        [SerializeField]
        AvatarPrefabPairListEntity prefabList;

        /// <summary>
        /// Two levels deep. The outer key is the gender, and its value is that gender's own
        /// FaceType-to-Sprite list.
        /// </summary>
        [SerializeField]
        FaceTypePariListPairListEntity faceList;

        /// <summary>
        /// Same two-level shape as faceList, with GlassType as the inner key.
        /// </summary>
        [SerializeField]
        GlassTypePariListPairListEntity glassList;

        /// <summary>
        /// Gender first, then AvatarType, ending in an AvatarImageEntity that holds the body-part
        /// sprites.
        /// </summary>
        [SerializeField]
        AvatarTypePariListPairListEntity avatarList;

        /// <summary>
        /// There is no setter. These lists change only through the serialized asset.
        /// </summary>
        public AvatarPrefabPairListEntity PrefabList
        {
            get
            {
                return prefabList;
            }
        }

        public FaceTypePariListPairListEntity FaceList
        {
            get
            {
                return faceList;
            }
        }

        public GlassTypePariListPairListEntity GlassList
        {
            get
            {
                return glassList;
            }
        }

        public AvatarTypePariListPairListEntity AvatarList
        {
            get
            {
                return avatarList;
            }
        }
    }

    /// <summary>
    /// The serializable types below give each generic pair or list a concrete name, so the fields
    /// above can be declared with it. Each name follows the key and value it wraps.
    /// </summary>
    [Serializable]
    public class AvatarPrefabPairListEntity : GenericPairEntityList<AvatarPrefabPairEntity>
    {
    }

    /// <summary>
    /// Leaf entry of prefabList: a GenderType and its prefab.
    /// </summary>
    [Serializable]
    public class AvatarPrefabPairEntity : GenericPairEntity<GenderType, GameObject>
    {
    }

    /// <summary>
    /// Outer face list, meant to hold one entry per gender.
    /// </summary>
    [Serializable]
    public class FaceTypePariListPairListEntity : GenericPairEntityList<FaceTypePariListPairEntity>
    {
    }

    /// <summary>
    /// A gender paired with the whole face list for that gender.
    /// </summary>
    [Serializable]
    public class FaceTypePariListPairEntity : GenericPairEntity<GenderType, FaceTypePariListEntity>
    {
    }

    /// <summary>
    /// Inner face list for one gender.
    /// </summary>
    [Serializable]
    public class FaceTypePariListEntity : GenericPairEntityList<FaceTypePairEntity>
    {
    }

    /// <summary>
    /// Leaf entry: one FaceType and the Sprite drawn for it.
    /// </summary>
    [Serializable]
    public class FaceTypePairEntity : GenericPairEntity<FaceType, Sprite>
    {
    }

    /// <summary>
    /// Outer glass list, shaped the same as the face list.
    /// </summary>
    [Serializable]
    public class GlassTypePariListPairListEntity : GenericPairEntityList<GlassTypePariListPairEntity>
    {
    }

    /// <summary>
    /// A gender paired with its inner GlassType list.
    /// </summary>
    [Serializable]
    public class GlassTypePariListPairEntity : GenericPairEntity<GenderType, GlassTypePariListEntity>
    {
    }

    [Serializable]
    public class GlassTypePariListEntity : GenericPairEntityList<GlassTypePairEntity>
    {
    }

    /// <summary>
    /// Leaf entry: one GlassType and its Sprite.
    /// </summary>
    [Serializable]
    public class GlassTypePairEntity : GenericPairEntity<GlassType, Sprite>
    {
    }

    /// <summary>
    /// Outer list for full avatar images, keyed by gender.
    /// </summary>
    [Serializable]
    public class AvatarTypePariListPairListEntity : GenericPairEntityList<AvatarTypePariListPairEntity>
    {
    }

    /// <summary>
    /// A gender paired with its inner AvatarType list.
    /// </summary>
    [Serializable]
    public class AvatarTypePariListPairEntity : GenericPairEntity<GenderType, AvatarTypePariListEntity>
    {
    }

    [Serializable]
    public class AvatarTypePariListEntity : GenericPairEntityList<AvatarTypePairEntity>
    {
    }

    /// <summary>
    /// Leaf entry: one AvatarType and the full set of part sprites.
    /// </summary>
    [Serializable]
    public class AvatarTypePairEntity : GenericPairEntity<AvatarType, AvatarImageEntity>
    {
    }

    /// <summary>
    /// One avatar's look, split into separate sprites for head, body, hands, hip and feet. It also
    /// carries its own gender and type beside the keys it is filed under in avatarList, and nothing
    /// here checks that the two agree.
    /// </summary>
    [Serializable]
    public class AvatarImageEntity :
        GenericEntity,
        IAvatarImage
    {
        /// <summary>
        /// 性別
        /// </summary>
        [SerializeField]
        GenderType gender;

        /// <summary>
        /// アバターのタイプ
        /// </summary>
        [SerializeField]
        AvatarType type;

        /// <summary>
        /// 顔
        /// </summary>
        [SerializeField]
        Sprite head;

        /// <summary>
        /// 胴体
        /// </summary>
        [SerializeField]
        Sprite body;

        /// <summary>
        /// 右手
        /// </summary>
        [SerializeField]
        Sprite rightHand;

        /// <summary>
        /// 左手
        /// </summary>
        [SerializeField]
        Sprite leftHand;

        /// <summary>
        /// 腰
        /// </summary>
        [SerializeField]
        Sprite hip;

        /// <summary>
        /// 右足
        /// </summary>
        [SerializeField]
        Sprite rightFoot;

        /// <summary>
        /// 左足
        /// </summary>
        [SerializeField]
        Sprite leftFoot;

        /// <summary>
        /// This and each property below read and write the matching serialized field directly, with
        /// no validation.
        /// </summary>
        public GenderType Gender {
            get
            {
                return this.gender;
            }
            set
            {
                this.gender = value;
            }
        }

        public AvatarType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Part sprites left unassigned in the Inspector come back as null from these getters.
        /// </summary>
        public Sprite Head
        {
            get
            {
                return this.head;
            }

            set
            {
                this.head = value;
            }
        }

        public Sprite Body
        {
            get
            {
                return this.body;
            }

            set
            {
                this.body = value;
            }
        }

        public Sprite RightHand
        {
            get
            {
                return this.rightHand;
            }

            set
            {
                this.rightHand = value;
            }
        }

        public Sprite LeftHand
        {
            get
            {
                return this.leftHand;
            }

            set
            {
                this.leftHand = value;
            }
        }

        public Sprite Hip
        {
            get
            {
                return this.hip;
            }

            set
            {
                this.hip = value;
            }
        }

        public Sprite RightFoot
        {
            get
            {
                return this.rightFoot;
            }

            set
            {
                this.rightFoot = value;
            }
        }

        public Sprite LeftFoot
        {
            get
            {
                return this.leftFoot;
            }

            set
            {
                this.leftFoot = value;
            }
        }
    }

}

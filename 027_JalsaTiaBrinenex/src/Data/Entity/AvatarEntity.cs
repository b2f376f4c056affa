/*
 * Holds in one ScriptableObject asset every lookup table an avatar needs. These are sprites for
 * faces per emotion, hair, hair accessories, arms, cloth, bodies and hands; the cloth, hair and
 * face types offered per gender; and a colour for each hair color type. Each table is a serialized
 * list of key–value pairs, filled in the Unity editor and only read through getters here. The face
 * table has two levels: a FaceType selects a further list of EmotionType–sprite pairs.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;
using ClothType = JalsaTia.Brinenex.Domain.Enumerates.ClothType;
using EmotionType = JalsaTia.Brinenex.Domain.Enumerates.EmotionType;
using FaceType = JalsaTia.Brinenex.Domain.Enumerates.FaceType;
using GenderType = JalsaTia.Brinenex.Domain.Enumerates.GenderType;
using HairColorType = JalsaTia.Brinenex.Domain.Enumerates.HairColorType;
using HairType = JalsaTia.Brinenex.Domain.Enumerates.HairType;
using SkinType = JalsaTia.Brinenex.Domain.Enumerates.SkinType;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class AvatarEntity : ScriptableObjectGenericEntity
  {
    /// <summary>
    /// Two-level lookup: each FaceType maps to its own list of EmotionType-to-sprite pairs.
    /// </summary>
    [SerializeField] private AvatarFaceTypeEmotionTypeSpritePairListPairList faceEmotionTypeSpriteList;
    [SerializeField] private AvatarHairTypeSpritePairList                    hairSpriteList;
    /// <summary>
    /// Shares the HairType key with hairSpriteList, so a hair type can have an entry in both
    /// tables.
    /// </summary>
    [SerializeField] private AvatarHairTypeSpritePairList                    hairAccessorySpriteList;
    /// <summary>
    /// armSpriteList and clothSpriteList are both keyed by ClothType.
    /// </summary>
    [SerializeField] private AvatarClothTypeSpritePairList                   armSpriteList;
    [SerializeField] private AvatarClothTypeSpritePairList                   clothSpriteList;
    /// <summary>
    /// bodySpriteList and handSpriteList are both keyed by SkinType.
    /// </summary>
    [SerializeField] private AvatarSkinTypeSpritePairList                    bodySpriteList;
    [SerializeField] private AvatarSkinTypeSpritePairList                    handSpriteList;
    /// <summary>
    /// Maps each gender to a list of ClothType values. hairTypeList and faceTypeList below have the
    /// same shape for hair and face types.
    /// </summary>
    [SerializeField] private AvatarGenderClothTypeListPairList               clothTypeList;
    [SerializeField] private AvatarGenderHairTypeListPairList                hairTypeList;
    [SerializeField] private AvatarGenderFaceTypeListPairList                faceTypeList;
    /// <summary>
    /// Maps HairColorType to a Color value, not a sprite.
    /// </summary>
    [SerializeField] private AvatarHairColorPairList                         hairColorList;


    /// <summary>
    /// No setters; the tables are filled only through serialization of the fields above.
    /// </summary>
    public AvatarFaceTypeEmotionTypeSpritePairListPairList FaceEmotionTypeSpriteList
    {
      get { return faceEmotionTypeSpriteList; }
    }
    public AvatarHairTypeSpritePairList HairSpriteList
    {
      get { return hairSpriteList; }
    }
    public AvatarHairTypeSpritePairList HairAccessorySpriteList
    {
      get { return hairAccessorySpriteList; }
    }
    public AvatarClothTypeSpritePairList ArmSpriteList
    {
      get { return armSpriteList; }
    }
    public AvatarClothTypeSpritePairList ClothSpriteList
    {
      get { return clothSpriteList; }
    }
    public AvatarSkinTypeSpritePairList BodySpriteList
    {
      get { return bodySpriteList; }
    }
    public AvatarSkinTypeSpritePairList HandSpriteList
    {
      get { return handSpriteList; }
    }
    public AvatarGenderClothTypeListPairList ClothTypeList
    {
      get { return clothTypeList; }
    }
    public AvatarGenderHairTypeListPairList HairTypeList
    {
      get { return hairTypeList; }
    }
    public AvatarGenderFaceTypeListPairList FaceTypeList
    {
      get { return faceTypeList; }
    }
    public AvatarHairColorPairList HairColorList
    {
      get { return hairColorList; }
    }
  }

  // ----------------    全ての衣装タイプ画像リスト定義.   ----------------
  [System.Serializable] public class AvatarClothTypeSpritePairList : GenericPairEntityList<AvatarClothTypeSpritePair>
  {
  }
  [System.Serializable] public class AvatarHairTypeSpritePairList : GenericPairEntityList<AvatarHairTypeSpritePair>
  {
  }


  [System.Serializable] public class AvatarClothTypeSpritePair : GenericPairEntity<ClothType, Sprite>
  {
  }
  [System.Serializable] public class AvatarHairTypeSpritePair : GenericPairEntity<HairType, Sprite>
  {
  }
  /// <summary>
  /// Outer list of the face table; the value of each pair is an AvatarEmotionTypeSpritePairList.
  /// </summary>
  [System.Serializable] public class AvatarFaceTypeEmotionTypeSpritePairListPairList : GenericPairEntityList<AvatarFaceTypeEmotionTypeSpritePairListPair>
  {
  }
  [System.Serializable] public class AvatarFaceTypeEmotionTypeSpritePairListPair : GenericPairEntity<FaceType, AvatarEmotionTypeSpritePairList>
  {
  }
  /// <summary>
  /// A plain list entity of pairs rather than a pair-entity list, used as the value side of each
  /// FaceType pair.
  /// </summary>
  [System.Serializable] public class AvatarEmotionTypeSpritePairList : GenericListEntity<AvatarEmotionTypeSpritePair>
  {
  }
  [System.Serializable] public class AvatarEmotionTypeSpritePair : GenericPairEntity<EmotionType, Sprite>
  {
  }
  [System.Serializable] public class AvatarSkinTypeSpritePairList : GenericPairEntityList<AvatarSkinTypeSpritePair>
  {
  }
  [System.Serializable] public class AvatarSkinTypeSpritePair : GenericPairEntity<SkinType, Sprite>
  {
  }


  // ----------------    全ての衣装タイプリスト定義.   ----------------
  [System.Serializable] public class AvatarGenderClothTypeListPairList : GenericPairEntityList<AvatarGenderClothTypeListPair>
  {
  }
  /// <summary>
  /// The value side is AvatarClothTypeList, a plain list of ClothType values.
  /// </summary>
  [System.Serializable] public class AvatarGenderClothTypeListPair : GenericPairEntity<GenderType, AvatarClothTypeList>
  {
  }
  [System.Serializable] public class AvatarClothTypeList : GenericListEntity<ClothType>
  {
  }

  [System.Serializable] public class AvatarGenderHairTypeListPairList : GenericPairEntityList<AvatarGenderHairTypeListPair>
  {
  }
  [System.Serializable] public class AvatarGenderHairTypeListPair : GenericPairEntity<GenderType, AvatarHairTypeList>
  {
  }
  [System.Serializable] public class AvatarHairTypeList : GenericListEntity<HairType>
  {
  }


  [System.Serializable] public class AvatarGenderFaceTypeListPairList : GenericPairEntityList<AvatarGenderFaceTypeListPair>
  {
  }
  [System.Serializable] public class AvatarGenderFaceTypeListPair : GenericPairEntity<GenderType, AvatarFaceTypeList>
  {
  }
  [System.Serializable] public class AvatarFaceTypeList : GenericListEntity<FaceType>
  {
  }

  [System.Serializable] public class AvatarHairColorPairList : GenericPairEntityList<AvatarHairColorPair>
  {
  }
  /// <summary>
  /// Each pair carries a UnityEngine Color as its value.
  /// </summary>
  [System.Serializable] public class AvatarHairColorPair : GenericPairEntity<HairColorType, Color>
  {
  }
}

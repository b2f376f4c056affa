/*
 * Immutable avatar description built from body, clothes, hair and face sprites plus a hair color.
 * A static table turns an AvatarHairColorType into a Unity Color. The constructor gathers the
 * three face sprites into a dictionary keyed by AvatarFaceState, so callers pick a face by state
 * rather than by separate properties. ConvertHairColorTypeToColor needs no instance, so a caller
 * can resolve the color first and pass the result in as hairColor.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Sprite = UnityEngine.Sprite;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// アバターモデル
    /// </summary>
    public class AvatarModel : IAvatarModel
    {
        /// <summary>
        /// Each channel is written as 1.0f times a fraction between 0 and 1; the multiplier leaves
        /// the value unchanged, and the three-argument Color constructor sets alpha to 1. The table
        /// has seven entries, and any hair color type missing from it makes
        /// ConvertHairColorTypeToColor throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<AvatarHairColorType, Color> HAIR_COLOR = new Dictionary<AvatarHairColorType, Color>
        {
            {AvatarHairColorType.Brown    , new Color(1.0f * 0.64705884F, 1.0f * 0.36862746F, 1.0f * 0.11764706F)},
            {AvatarHairColorType.LightBlue, new Color(1.0f * 0.58431375F, 1.0f * 0.8627451F , 1.0f * 1.0F        )},
            {AvatarHairColorType.LightGreen, new Color(1.0f * 0.6666667F, 1.0f * 0.7647059F , 1.0f * 0.56078434F)},
            {AvatarHairColorType.NavyBlue, new Color(1.0f * 0.21568628F, 1.0f * 0.34901962F, 1.0f * 0.46666667F)},
            {AvatarHairColorType.Pink, new Color(1.0f * 1.0F        , 1.0f * 0.6117647F , 1.0f * 0.7882353F  )},
            {AvatarHairColorType.Red, new Color(1.0f * 1.0F        , 1.0f * 0.09019608F, 1.0f * 0.09019608F)},
            {AvatarHairColorType.Yellow, new Color(1.0f * 1.0F        , 1.0f * 0.8627451F , 1.0f * 0.0F        )},
        };  
        
        /// <summary>
        /// アバターモデル
        /// </summary>
        /// <param name="bodyImage">ボディ画像</param>
        /// <param name="clothesImage">衣服画像</param>
        /// <param name="hairImage">髪画像</param>
        /// <param name="hairColor">髪色</param>
        /// <param name="hasHairAccessory">ヘアアクセサリーを持っているか</param>
        /// <param name="hairAccessoryImage">ヘアアクセサリー画像</param>
        /// <param name="normalFaceImage">通常の顔画像</param>
        /// <param name="eatingFaceImage">食べている顔画像</param>
        /// <param name="smileFaceImage">笑顔画像</param>
        public AvatarModel(Sprite bodyImage, Sprite clothesImage, Sprite hairImage, Color hairColor, bool hasHairAccessory, Sprite hairAccessoryImage, Sprite normalFaceImage, Sprite eatingFaceImage, Sprite smileFaceImage)
        {
            BodyImage = bodyImage;
            ClothesImage = clothesImage;
            HairImage = hairImage;
            HairColor = hairColor;
            HasHairAccessory = hasHairAccessory;
            HairAccessoryImage = hairAccessoryImage;
            // A new dictionary is built for each instance with exactly the Normal, Eating and
            // Smile keys. Looking up any other face state throws, and null sprites are stored
            // without a check.
            FaceImageDictionary = new Dictionary<AvatarFaceState, Sprite>() {

                {AvatarFaceState.Normal, normalFaceImage},
                {AvatarFaceState.Eating, eatingFaceImage},
                {AvatarFaceState.Smile, smileFaceImage}
             };

        }
                
        /// <summary>ボディ画像</summary>
        public Sprite BodyImage { get; }

        /// <summary>衣服画像</summary>
        public Sprite ClothesImage { get; }

        /// <summary>髪画像</summary>
        public Sprite HairImage { get; }

        /// <summary>髪色</summary>
        public Color HairColor { get; }

        /// <summary>ヘアアクセサリーを持っているか</summary>
        public bool HasHairAccessory { get; }

        /// <summary>ヘアアクセサリー画像</summary>
        public Sprite HairAccessoryImage { get; }

        /// <summary>顔画像辞書</summary>
        public Dictionary<AvatarFaceState, Sprite> FaceImageDictionary { get; }

        /// <summary>
        /// アバターの髪色タイプをColorに変換する
        /// </summary>
        /// <param name="avatarHairColorType">アバターの髪色タイプ</param>
        /// <returns>Color</returns>
        public static Color ConvertHairColorTypeToColor(AvatarHairColorType avatarHairColorType) => HAIR_COLOR[avatarHairColorType];


    }


}

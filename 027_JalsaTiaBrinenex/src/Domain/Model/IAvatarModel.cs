using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model
{
    /// <summary>
    /// アバター
    /// </summary>
    public interface IAvatarModel : IModel
    {
        /// <summary>
        /// 顔の表情リスト
        /// </summary>
        Dictionary<EmotionType, Sprite> FaceSpriteMap { get; set; }

        /// <summary>
        /// 体
        /// </summary>
        Sprite BodySprite { get; set; }

        /// <summary>
        /// 服(体側)
        /// </summary>
        Sprite ClothBodySprite { get; set; }

        /// <summary>
        /// 服(腕側)
        /// </summary>
        Sprite ClothArmSprite { get; set; }

        /// <summary>
        /// 髪
        /// </summary>
        Sprite HairSprite { get; set; }

        /// <summary>
        /// 髪飾り
        /// </summary>
        Sprite HairAccessorySprite { get; set; }

        /// <summary>
        /// 顔
        /// </summary>
        /// <param name="emotionType"></param>
        /// <returns></returns>
        Sprite GetFaceSprite(EmotionType emotionType);


        /// <summary>
        /// 髪の色
        /// </summary>
        Color HairColor { get; set; }

        /// <summary>
        /// 手首
        /// </summary>
        Sprite HandSprite { get; set; }

        /// <summary>
        /// 腕
        /// </summary>
        Sprite ArmSprite { get; set; }

        /// <summary>
        /// indexを設定
        /// </summary>
        int Index { get; set; }
    }
}

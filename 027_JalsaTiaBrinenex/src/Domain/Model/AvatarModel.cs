/*
 * Holds one avatar's chosen sprites, hair colour and an index, filled in by whatever builds it.
 * Face sprites are kept per emotion in FaceSpriteMap.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model {
    public class AvatarModel : IAvatarModel {
        public Dictionary<EmotionType, Sprite> FaceSpriteMap { get; set; }
        public Sprite BodySprite { get; set; }
        public Sprite ClothBodySprite { get; set; }
        public Sprite ClothArmSprite { get; set; }

        public Sprite HairSprite { get; set; }
        public Sprite HairAccessorySprite { get; set; }
        /// <summary>
        /// Plain dictionary indexing: an emotion with no entry throws KeyNotFoundException, and an
        /// unset map throws NullReferenceException.
        /// </summary>
        public Sprite GetFaceSprite( EmotionType emotionType ) {
            return FaceSpriteMap[emotionType];
        }

        public Color HairColor { get; set; }

        public Sprite HandSprite { get; set; }
        public Sprite ArmSprite { get; set; }
        public int Index { get; set; }
    }
}

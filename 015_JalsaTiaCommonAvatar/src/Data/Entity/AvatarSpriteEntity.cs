using UnityEngine;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバタースプライトのエンティティ
    /// </summary>
    [System.Serializable]
    [CreateAssetMenu(fileName = "AvatarSprite", menuName = "Avatar/AvatarSprite")]
    public class AvatarSpriteEntity : AvatarPartsEntity {
        /// <summary>スプライト画像のデータ</summary>
        public Sprite Sprite;
        /// <summary>スプライト画像にアクセスするためのキー</summary>
        public string SpriteGUID;
    }
}

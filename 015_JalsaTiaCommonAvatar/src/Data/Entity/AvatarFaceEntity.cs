/*
 * A sprite part that also records which facial expression it shows; it can be created from Unity's
 * asset menu.
 */
using JalsaTia.Common.Avatar.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバター顔パーツのエンティティ
    /// </summary>
    [System.Serializable]
    [CreateAssetMenu(fileName = "AvatarFace", menuName = "Avatar/AvatarFace")]
    public class AvatarFaceEntity : AvatarSpriteEntity {
        public FaceType FaceType; // 表情タイプ
    }
}

/*
 * A saved face reference that pairs a sprite GUID with its expression type; it is one element of
 * an avatar's face array.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Common.Avatar.Application.Enumerate;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// フェイスエンティティ
    /// </summary>
    [System.Serializable]
    public class FaceEntity : IEntity {
        public string SpriteGUID;  // リソースのGUID
        public FaceType FaceType;    // 表情タイプ
    }
}

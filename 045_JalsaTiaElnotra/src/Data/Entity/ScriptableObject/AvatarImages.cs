/*
 * ScriptableObject asset that wraps one serialized AvatarImageEntity and exposes it only as
 * IAvatarImageEntity.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// アバター画像リポジトリ
    /// </summary>
    public class AvatarImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Serialized by Unity as part of the asset; the property below returns this same instance.
        /// </summary>
        [SerializeField] private AvatarImageEntity avatarImageEntity;

        /// <summary>
        /// アバター画像エンティティ
        /// </summary>
        public IAvatarImageEntity AvatarImageEntity => avatarImageEntity;
    }
}

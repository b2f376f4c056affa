/*
 * ScriptableObject asset that holds the serialized SushiStatePlateImageEntity, which pairs sushi
 * types with plate sprites, and exposes it through its interface.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// 寿司状態皿画像リポジトリ
    /// </summary>
    public class SushiStatePlateImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Set in the Inspector as part of the asset; the getter returns this same object, not a
        /// copy.
        /// </summary>
        [SerializeField] private SushiStatePlateImageEntity sushiStatePlateImageEntity;

        /// <summary>
        /// 寿司状態皿画像エンティティ
        /// </summary>
        public ISushiStatePlateImageEntity SushiStatePlateImageEntity => sushiStatePlateImageEntity;
    }
}

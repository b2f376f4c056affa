/*
 * ScriptableObject asset that holds the serialized SushiStateRawImageEntity, which pairs sushi
 * types with raw-state sprites, and exposes it through its interface.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// 寿司状態生画像リポジトリ
    /// </summary>
    public class SushiStateRawImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Set in the Inspector as part of the asset; the getter returns this same object, not a
        /// copy.
        /// </summary>
        [SerializeField] private SushiStateRawImageEntity sushiStateRawImageEntity;

        /// <summary>
        /// 寿司状態生画像エンティティ
        /// </summary>
        public ISushiStateRawImageEntity SushiStateRawImageEntity => sushiStateRawImageEntity;
    }
}

/*
 * ScriptableObject asset that holds the serialized SushiStateFilletImageEntity, which pairs sushi
 * types with fillet sprites, and exposes it through its interface.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// 寿司状態フィレット画像リポジトリ
    /// </summary>
    public class SushiStateFilletImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Set in the Inspector as part of the asset; the getter returns this same object, not a
        /// copy.
        /// </summary>
        [SerializeField] private SushiStateFilletImageEntity sushiStateFilletImageEntity;

        /// <summary>
        /// 寿司状態フィレット画像エンティティ
        /// </summary>
        public ISushiStateFilletImageEntity SushiStateFilletImageEntity => sushiStateFilletImageEntity;
    }
}

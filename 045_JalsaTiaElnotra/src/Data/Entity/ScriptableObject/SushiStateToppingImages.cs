/*
 * ScriptableObject asset that holds the serialized SushiStateToppingImageEntity, which pairs sushi
 * types with topping sprites, and exposes it through its interface.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// 寿司状態トッピング画像リポジトリ
    /// </summary>
    public class SushiStateToppingImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Set in the Inspector as part of the asset; the getter returns this same object, not a
        /// copy.
        /// </summary>
        [SerializeField] private SushiStateToppingImageEntity sushiStateToppingImageEntity;

        /// <summary>
        /// 寿司状態トッピング画像エンティティ
        /// </summary>
        public ISushiStateToppingImageEntity SushiStateToppingImageEntity => sushiStateToppingImageEntity;
    }
}

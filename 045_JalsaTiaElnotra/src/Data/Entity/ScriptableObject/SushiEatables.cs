/*
 * ScriptableObject asset that holds the serialized SushiEatableEntity, which pairs sushi types
 * with an eatable flag, and exposes it as ISushiEatableEntity.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// 寿司食べられるリポジトリ
    /// </summary>
    public class SushiEatables : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Edited in the Inspector with the asset; the property returns this stored instance.
        /// </summary>
        [SerializeField] private SushiEatableEntity sushiEatableEntity;

        /// <summary>
        /// 寿司食べられるエンティティ
        /// </summary>
        public ISushiEatableEntity SushiEatableEntity => sushiEatableEntity;
    }
}

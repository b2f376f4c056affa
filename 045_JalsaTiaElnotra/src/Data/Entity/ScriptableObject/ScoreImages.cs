/*
 * ScriptableObject asset that stores one ScoreImageEntity, whose sprite list is edited in the
 * Inspector, and exposes it as IScoreImageEntity.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// スコア画像リポジトリ
    /// </summary>
    public class ScoreImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// The getter hands out this instance itself, so changes to its list affect the asset's
        /// data.
        /// </summary>
        [SerializeField] private ScoreImageEntity scoreImageEntity;
        
        /// <summary>
        /// スコア画像エンティティ
        /// </summary>
        public IScoreImageEntity ScoreImageEntity => scoreImageEntity;
    }
}

/*
 * Serializable container whose sprite list is filled in the Unity Inspector and exposed as it is.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// スコア画像エンティティ
    /// </summary>
    [System.Serializable]
    public class ScoreImageEntity : IScoreImageEntity
    {
        /// <summary>
        /// The property returns this list itself, not a copy, so callers that change it change the
        /// serialized data.
        /// </summary>
        [SerializeField] private List<Sprite> scoreImageList;

        /// <summary>
        /// スコア画像エンティティ
        /// </summary>
        public List<Sprite> ScoreImageList => scoreImageList;
    }
}

/*
 * Immutable pairing of a sushi type with an audio clip, built through its constructor and read
 * through get-only properties.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司名エンティティ
    /// </summary>
    public class SushiNameEntity : ISushiNameEntity
    {
        /// <summary>
        /// 寿司名エンティティ
        /// </summary>
        /// <param name="sushiType">寿司タイプ</param>
        /// <param name="clip">クリップ</param>
        public SushiNameEntity(SushiType sushiType, AudioClip clip)
        {
            // Both values are stored as passed; a null clip is accepted without a check and cannot
            // be replaced later.
            SushiType = sushiType;
            Clip      = clip;
        }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }

        /// <summary>クリップ</summary>
        public AudioClip Clip { get; }
    }
}

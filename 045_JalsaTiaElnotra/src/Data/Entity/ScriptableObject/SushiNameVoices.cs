/*
 * ScriptableObject asset that holds the serialized SushiNameVoiceEntity, which pairs sushi types
 * with voice clips, and exposes it as ISushiNameVoiceEntity.
 */
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// 寿司名ボイスリポジトリ
    /// </summary>
    public class SushiNameVoices : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Edited in the Inspector with the asset; the property returns this stored instance.
        /// </summary>
        [SerializeField] private SushiNameVoiceEntity sushiNameVoiceEntity;

        /// <summary>
        /// 寿司名ボイスエンティティ
        /// </summary>
        public ISushiNameVoiceEntity SushiNameVoiceEntity => sushiNameVoiceEntity;
    }
}

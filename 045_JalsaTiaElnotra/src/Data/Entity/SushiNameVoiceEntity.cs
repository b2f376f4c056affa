/*
 * Serializable list that pairs each sushi type with a voice clip. It is edited in the Inspector
 * and exposed through ISushiNameVoiceEntity.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司名ボイスエンティティ
    /// </summary>
    [System.Serializable]
    public class SushiNameVoiceEntity : ISushiNameVoiceEntity
    {
        /// <summary>
        /// One Inspector row holds a sushi type and its clip. The list does not enforce one row per
        /// type, so a lookup must handle duplicates or gaps itself.
        /// </summary>
        [System.Serializable]
        public struct SushiNameVoice
        {
            [SerializeField] private SushiType sushiType;
            public SushiType SushiType => sushiType;
            [SerializeField] private AudioClip clip;
            public AudioClip Clip => clip;
        }          
        
        [SerializeField] private List<SushiNameVoice> sushiNameVoiceList;
        
        /// <summary>
        /// 寿司名ボイスエンティティリスト
        /// </summary>
        public List<SushiNameVoice> SushiNameVoiceList => sushiNameVoiceList;
    }
}

using CAFU.Music.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 音楽エンティティ
    /// </summary>
    [System.Serializable]
    public class MusicEntity : UnityEngine.ScriptableObject, IMusicEntity<MusicName>
    {
        /// <summary>キー</summary>
        [SerializeField] private MusicName key;

        /// <summary>AudioClip</summary>
        [SerializeField] private AudioClip audioClip;

        /// <summary>キー</summary>
        public MusicName Key => key;

        /// <summary>AudioClip</summary>
        public AudioClip AudioClip => audioClip;
    }
}

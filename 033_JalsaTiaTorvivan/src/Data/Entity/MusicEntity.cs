/*
 * Pairs a MusicName key with an AudioClip in a serializable entity. Both values are kept in
 * private serialized fields filled in the Unity inspector, and code can only read them.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// 音楽エンティティ.
    /// </summary>
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private MusicName key;

        /// <summary>
        /// キー.
        /// </summary>
        public MusicName Key => key;

        /// <summary>
        /// Stays null until a clip is assigned to this field in the inspector.
        /// </summary>
        [SerializeField]
        private AudioClip audioClip;

        /// <summary>
        /// オーディオクリップ.
        /// </summary>
        public AudioClip AudioClip => audioClip;
    }
}

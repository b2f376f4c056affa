/*
 * A ScriptableObject-based entity that ties an AudioClip to a MusicName key and implements
 * IMusicEntity, which MusicDataStore needs in order to hold it.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     Musicエンティティ
    /// </summary>
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private AudioClip audioClip;

        /// <summary>
        /// Key is the MusicName that identifies this clip.
        /// </summary>
        [SerializeField]
        private MusicName key;

        public AudioClip AudioClip => audioClip;

        public MusicName Key => key;
    }
}

/*
 * Scriptable music asset that pairs a MusicName key with an AudioClip to meet the music entity
 * interface.
 */
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        /// <summary>
        /// Both fields are set through Unity serialization; Key and AudioClip only read them back.
        /// </summary>
        [SerializeField]
        private MusicName key;

        [SerializeField]
        private AudioClip audioClip;
        public MusicName Key => key;
        public AudioClip AudioClip => audioClip;
    }
}

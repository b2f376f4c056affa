/*
 * Binds a MusicName key to an AudioClip for the music entity interface, keeping both in private
 * serialized fields that are exposed read-only.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private MusicName key;

        [SerializeField]
        private AudioClip audioClip;

        /// <summary>
        /// Key and AudioClip have no setters, so their values come only from the serialized fields.
        /// </summary>
        public MusicName Key
        {
            get { return key; }
        }

        public AudioClip AudioClip
        {
            get { return audioClip; }
        }
    }
}

/*
 * ScriptableObject music record pairing a MusicName key with an audio clip; both properties are
 * read-only, so their values come only from the serialized fields set on the asset.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private MusicName key;
        public MusicName Key
        {
            get { return key; }
        }

        [SerializeField]
        private AudioClip audioClip;
        public AudioClip AudioClip
        {
            get { return audioClip; }
        }
    }
}

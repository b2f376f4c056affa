/*
 * Serializable ScriptableObject entity pairing a MusicName key with an AudioClip, both set in the
 * inspector and exposed read-only to satisfy IMusicEntity.
 */
using System;
using UnityEngine;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine.Serialization;

namespace JalsaTia.Obdara.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private MusicName key = default;
        [SerializeField]
        private AudioClip audioClip = default;

        public MusicName Key => key;
        public AudioClip AudioClip => audioClip;
    }
}

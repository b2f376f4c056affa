/*
 * A ScriptableObject music record. It pairs an AudioClip with the MusicName key that the
 * IMusicEntity interface exposes, and MusicDataStore is typed over this record.
 */
using System;
using UnityEngine;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private AudioClip audioClip;
        [SerializeField]
        private MusicName key;

        public AudioClip AudioClip { get { return audioClip; } }
        public MusicName Key { get { return key; } }
    }
}

/*
 * ScriptableObject asset holding one AudioClip under a MusicName key. It implements IMusicEntity,
 * which is the entity type MusicDataStore is built over.
 */
using CAFU.Music.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObject, IMusicEntity<MusicName>
    {
        [SerializeField] private MusicName key = default;
        [SerializeField] private AudioClip audioClip = default;

        public MusicName Key => key;
        public AudioClip AudioClip => audioClip;
    }
}

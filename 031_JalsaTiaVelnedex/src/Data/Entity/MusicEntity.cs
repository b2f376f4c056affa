/*
 * Stores a MusicName key and its AudioClip in serialized fields and exposes both read-only through
 * IMusicEntity, so a music data store can pair keys with clips.
 */
using System;
using UnityEngine;

using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;

using JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [SerializeField]
        private MusicName key;
        [SerializeField]
        private AudioClip audioClip;

        public MusicName Key => key;
        public AudioClip AudioClip => audioClip;
    }

}

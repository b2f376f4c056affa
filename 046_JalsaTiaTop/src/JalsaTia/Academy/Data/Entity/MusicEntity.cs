/*
 * Asset-backed entry pairing an AudioClip with its MusicName key, both taken from serialized
 * fields and exposed read-only.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using CAFU.Core.Data.Entity;
using JalsaTia.Academy.Application.Enumerate;

namespace JalsaTia.Academy.Data.Entity
{
    [Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        [UnityEngine.SerializeField]
        UnityEngine.AudioClip audioClip = null;

        [UnityEngine.SerializeField]
        MusicName key = default;

        public MusicEntity()
        {
        }

        public UnityEngine.AudioClip AudioClip => audioClip;

        public MusicName Key => key;
    }
}

using System;
using UnityEngine;

namespace CAFU.Music.Data.Entity
{
    /// <summary>A clip and the key it is played by.</summary>
    [Serializable]
    public class MusicEntity<TEnum> : IMusicEntity<TEnum>
    {
        [SerializeField] private TEnum key;

        [SerializeField] private AudioClip audioClip;

        public TEnum Key => key;

        public AudioClip AudioClip => audioClip;
    }
}

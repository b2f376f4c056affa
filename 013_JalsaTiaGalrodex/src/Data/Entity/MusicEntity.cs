/*
 * A ScriptableObject music asset that exposes a MusicName key and its AudioClip through
 * IMusicEntity<MusicName>, and MusicDataStore in this code is typed on MusicName and MusicEntity.
 * Both values come only from Unity serialization, since neither field has a setter.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using CAFU.Music.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// 音楽エンティティクラス
    /// </summary>
    [System.Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
    {
        /// <summary>
        /// キー
        /// </summary>
        [SerializeField]
        MusicName key;

        /// <summary>
        /// AudioClip
        /// </summary>
        [SerializeField]
        AudioClip audioClip;

        /// <summary>
        /// キー
        /// </summary>
        public MusicName Key
        {
            get
            {
                // If the key is never set in the asset, this returns the enum's default value.
                return this.key;
            }
        }

        /// <summary>
        /// AudioClip
        /// </summary>
        public AudioClip AudioClip
        {
            get
            {
                return this.audioClip;
            }
        }
    }
}

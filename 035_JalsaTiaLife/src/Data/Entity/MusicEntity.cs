/*
 * Scriptable-object music entry that serializes an audio clip together with the music name it is
 * keyed by, and exposes both read-only for the music interface.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.Entity
{
    [System.Serializable]
    public class MusicEntity : ScriptableObjectGenericEntity, CAFU.Music.Data.Entity.IMusicEntity<MusicName>
    {
        [SerializeField] AudioClip audioClip;

        [SerializeField] MusicName key;


        public AudioClip AudioClip => audioClip;
        public MusicName Key => key;
    }
}

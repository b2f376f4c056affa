/*
 * ScriptableObject that pairs one MusicName key with its AudioClip. Both are set in the inspector
 * and exposed read-only, and this is the entity type the music data store is bound to.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Music.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  [Serializable] public class MusicEntity : ScriptableObjectGenericEntity, IMusicEntity<MusicName>
  {
    [SerializeField] private MusicName key;
    [SerializeField] private AudioClip audioClip;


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

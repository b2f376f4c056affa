/*
 * Asset mapping each WordType to an AudioClip voice sample, stored as serialized pairs.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class SampleVoiceList : ScriptableObjectGenericPairEntityList<SampleVoice>
  {
  }

  [System.Serializable] public class SampleVoice : GenericPairEntity<WordType, AudioClip>
  {
  }
}

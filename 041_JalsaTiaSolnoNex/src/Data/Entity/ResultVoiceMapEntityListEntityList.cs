/*
 * ScriptableObject list of entries that each pair an integer From bound and an integer To bound
 * with a voice AudioClip. Unlike the pair lists elsewhere, these entries have no enum key.
 */
using CAFU.Generics.Data.Entity;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class ResultVoiceMapEntityListEntity : ScriptableObjectGenericEntityList<ResultVoiceMapEntity>
    {
    }
    
    [Serializable]
    public class ResultVoiceMapEntity : GenericEntity
    {
        [SerializeField] private int from;
        [SerializeField] private int to;
        [SerializeField] private AudioClip voiceAudioClip;

        public int From => from;
        public int To => to;
        public AudioClip VoiceAudioClip => voiceAudioClip;

    }
}

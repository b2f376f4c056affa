/*
 * Wraps one praise voice AudioClip in a serializable entity with a getter-only Voice property,
 * along with a list type that collects these clips.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     称賛音声エンティティリスト
    /// </summary>
    public class PraiseVoiceEntityList : ScriptableObjectGenericEntityList<PraiseVoiceEntity>
    {
    }

    /// <summary>
    ///     称賛音声エンティティ
    /// </summary>
    [Serializable]
    public class PraiseVoiceEntity : GenericEntity
    {
        [SerializeField]
        private AudioClip voice;

        public AudioClip Voice => voice;
    }
}

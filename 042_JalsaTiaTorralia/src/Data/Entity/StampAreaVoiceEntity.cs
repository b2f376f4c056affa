/*
 * Stores a voice clip tagged with a game level and a difficulty level, along with a list type over
 * these entries. All three values are serialized private fields with getter-only properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     スタンプエリア音声エンティティリスト
    /// </summary>
    public class StampAreaVoiceEntityList : ScriptableObjectGenericEntityList<StampAreaVoiceEntity>
    {
    }

    /// <summary>
    ///     スタンプエリア音声エンティティ
    /// </summary>
    [Serializable]
    public class StampAreaVoiceEntity : GenericEntity
    {
        [SerializeField]
        private GameLevel gameLevel;

        /// <summary>
        /// The difficulty is an unchecked int, and duplicate level and difficulty pairs are not
        /// detected here.
        /// </summary>
        [SerializeField]
        private int difficultyLevel;

        [SerializeField]
        private AudioClip voice;

        public GameLevel GameLevel => gameLevel;

        public int DifficultyLevel => difficultyLevel;

        public AudioClip Voice => voice;
    }
}

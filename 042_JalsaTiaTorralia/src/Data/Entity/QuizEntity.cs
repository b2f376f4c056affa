/*
 * Defines one quiz as a difficulty range, an answer number and two int arrays of correct and
 * incorrect items, along with a list type over these entries. All the values are serialized
 * private fields with getter-only properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     クイズエンティティリスト
    /// </summary>
    public class QuizEntityList : ScriptableObjectGenericEntityList<QuizEntity>
    {
    }

    /// <summary>
    ///     クイズエンティティ
    /// </summary>
    [Serializable]
    public class QuizEntity : GenericEntity
    {
        /// <summary>
        /// Minimum and maximum form an inclusive-looking pair, but nothing here checks that minimum
        /// does not exceed maximum.
        /// </summary>
        [SerializeField]
        private int minimumDifficultyLevel;

        [SerializeField]
        private int maximumDifficultyLevel;

        [SerializeField]
        private int answer;

        [SerializeField]
        private int[] correctItems;

        [SerializeField]
        private int[] incorrectItems;

        public int MinimumDifficultyLevel => minimumDifficultyLevel;

        public int MaximumDifficultyLevel => maximumDifficultyLevel;

        public int Answer => answer;

        public int[] CorrectItems => correctItems;

        public int[] IncorrectItems => incorrectItems;
    }
}

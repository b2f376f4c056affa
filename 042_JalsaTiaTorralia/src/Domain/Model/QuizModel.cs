/*
 * An immutable quiz model that holds the difficulty range, the answer, an answer voice clip and
 * the correct and incorrect item arrays. All of these are fixed once the constructor runs.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.Model
{
    /// <summary>
    ///     クイズモデル
    /// </summary>
    public class QuizModel : IQuizModel
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public QuizModel(int minimumDifficultyLevel, int maximumDifficultyLevel, int answer, AudioClip answerVoice,
            int[] correctItems, int[] incorrectItems)
        {
            MinimumDifficultyLevel = minimumDifficultyLevel;
            MaximumDifficultyLevel = maximumDifficultyLevel;
            Answer = answer;
            // QuizEntity has no voice field, so whoever builds this model must supply the clip
            // from another source.
            AnswerVoice = answerVoice;
            // The arrays are stored by reference, not copied, so later changes to the caller's
            // arrays show through CorrectItems and IncorrectItems.
            CorrectItems = correctItems;
            IncorrectItems = incorrectItems;
        }

        public int MinimumDifficultyLevel { get; }

        public int MaximumDifficultyLevel { get; }

        public int Answer { get; }

        public AudioClip AnswerVoice { get; }

        public int[] CorrectItems { get; }

        public int[] IncorrectItems { get; }
    }
}

/*
 * Builds a quiz model from two records. The difficulty range, answer and the correct and incorrect
 * item arrays come from the quiz record, and the remaining value comes from the number-voice pair.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.Translator
{
    public class QuizModelTranslator : IQuizModelTranslator
    {
        public QuizModelTranslator(){}

        /// <summary>
        /// Neither argument is checked, so passing null fails with a NullReferenceException as soon
        /// as its members are read.
        /// </summary>
        public IQuizModel Translate(QuizEntity quizEntity, NumberVoicePairEntity numberVoicePairEntity)
        {
            return new QuizModel(
                quizEntity.MinimumDifficultyLevel,
                quizEntity.MaximumDifficultyLevel,
                quizEntity.Answer,
                numberVoicePairEntity.Value,
                quizEntity.CorrectItems,
                quizEntity.IncorrectItems);
        }
    }
}

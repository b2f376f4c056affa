/*
 * Read-only quiz model: a minimum and maximum difficulty, the answer with its voice clip, and
 * integer arrays of correct and incorrect items.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.Model
{
    public interface IQuizModel : IModel
    {
        int MinimumDifficultyLevel { get; }
        int MaximumDifficultyLevel { get; }
        int Answer { get; }
        AudioClip AnswerVoice { get; }
        int[] CorrectItems { get; }
        int[] IncorrectItems { get; }
    }
}

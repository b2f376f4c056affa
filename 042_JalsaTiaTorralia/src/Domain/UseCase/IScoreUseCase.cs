/*
 * Singleton score contract with a correct-answer count that can be observed on change, and a
 * separate succession counter; each can be reset on its own. The score also selects a
 * TimelineName.Result value and decides whether the reward stamp scene is shown.
 */
using System;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using static JalsaTia.Torralia.Application.Enumerate.TimelineName;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IScoreUseCase : ISingletonUseCase, ISingleton
    {
        int GetCorrectAnswerCount();
        void IncrementCorrectAnswerCount();
        void ResetCorrectAnswerCount();
        int GetCorrectAnswersSuccessionCounter();
        void ResetCorrectAnswersSuccessionCounter();
        IObservable<int> OnCorrectAnswerCountChangeAsObservable();
        void Reset();
        Result GetTimelineNameForScore();
        bool ShowRewardStampScene();
    }
}

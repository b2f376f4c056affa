/*
 * Answer contract: callers report each balloon's selection change, subscribe to a boolean answer
 * stream and call Clear.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Domain.Model;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IQuizAnswerUseCase : IUseCase
    {
        IObservable<bool> AnswerAsObservable();
        void UpdateBalloonItemSelectedStatus(bool selected, IBalloonItemModel balloonItemModel);
        void Clear();
    }
}

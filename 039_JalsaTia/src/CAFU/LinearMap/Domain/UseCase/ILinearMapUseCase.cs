/*
 * Declares a use case for a per-user linear map. It can advance or move a user's position and set
 * forced stop positions. It reports step counts, remaining steps and finished state as values or
 * as streams, and it saves, loads and clears that state. Advance returns whether the goal was
 * reached.
 */
#region Namespace
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
#endregion

namespace CAFU.LinearMap.Domain.UseCase
{
    /// <summary>
    /// リニアマップ（現在位置から数歩先に進むもマップ）に対するユースケース
    /// </summary>
    public interface ILinearMapUseCase : IUseCase
    {
        /// <summary>
        /// 指定したユーザーのマスを進める
        /// </summary>
        /// <returns> ゴールに到着したかどうか</returns>
        bool Advance(int userId, int additionalPosition);

        void MoveTo(int userId, int position);

        void SetForceStopPositions(int[] stopPositions);

        int GetStepCount(int userId);

        int GetRemainStepCount(int userId);

        IObservable<int> GetStepCountAsObservable(int userId);

        IObservable<int> GetRemainStepCountAsObservable(int userId);

        IObservable<bool> IsFinishedAsObservable(int userId);

        bool IsFinished(int userId);

        void Save();

        void Load();

        void Clear();
    }
}

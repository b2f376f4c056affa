/*
 * Declares the use case that drives rounds and turns over a model of type TRoundTurnModel. SetUp
 * fixes the player count and order, and NextTurn advances play. Observers can follow turn starts
 * and the current turn number. Save, Load and Clear manage the stored state.
 */
#region Namespace
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.Repository;
#endregion

namespace CAFU.TurnBasedStrategy.Domain.UseCase
{
    /// <summary>
    /// プレイヤーのターン（周）を取り扱うユースケース
    /// </summary>
    public interface IRoundTurnUseCase<TRoundTurnModel> : IUseCase
        where TRoundTurnModel : IRoundTurnModel
    {
        /// <summary>
        /// モデル
        /// </summary>
        TRoundTurnModel Model { get; }

        /// <summary>
        /// Emits the concrete RoundTurnModel type rather than TRoundTurnModel, whatever the generic
        /// argument is.
        /// </summary>
        IObservable<RoundTurnModel> TurnStartedAsObservable { get; }

        IObservable<int> CurrentTurnAsObservable { get; }

        void Save();

        void Load();

        void Clear();

        /// <summary>
        /// プレイヤー数と順番のセットアップ
        /// </summary>
        void SetUp(int playerCount, IList<int> playerIdOrderList);

        /// <summary>
        /// 次のターンに進める
        /// </summary>
        void NextTurn();
    }
}

#region Namespace
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Solbevio.Application.Static;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Repository;
#endregion

namespace JalsaTia.Solbevio.Domain.UseCase
{
    /// <summary>
    /// プレイヤーのマップに対するユースケース
    /// </summary>
    public interface IPlayerMapUseCase : IUseCase
    {
        /// <summary>
        /// プレイヤーモデルのマップ
        /// </summary>
        IDictionary<int, PlayerModel> Map { get; }

        /// <summary>
        /// Read-only summary across all players in Map; it is computed, never set directly.
        /// </summary>
        bool IsFinishedAllPlayer { get; }

        /// <summary>
        /// Load and Save persist the player map; Clear resets it.
        /// </summary>
        void Load();

        void Save();

        /// <summary>
        /// プレイヤー数と順番を設定する
        /// </summary>
        void SetPlayers(int playerCount, IList<int> playOrders);

        /// <summary>
        /// ゲームスタートの共通所持金とアイテム提示を初期化する
        /// </summary>
        /// <param name="money"> 初期所持金</param>
        /// <param name="offeredItemIds"> 提示されているアイテム</param>
        void InitGameState(int money, int[] offeredItemIds);

        /// <summary>
        /// 指定したプレイヤーに所持金を加算する
        /// </summary>
        void AddMoney(int playerId, int money);

        /// <summary>
        /// 指定したプレイヤーの所持金を減算する
        /// </summary>
        void SubtractMoney(int playerId, int money);

        /// <summary>
        /// 指定したプレイヤーにアイテムを追加する
        /// </summary>
        void AddItem(int playerId, int itemId);

        /// <summary>
        /// 指定したプレイヤーからアイテムを削除する
        /// </summary>
        void RemoveItem(int playerId, int itemId);

        /// <summary>
        /// 指定したプレイヤーの残り休息数に加算する
        /// </summary>
        void IncreaseRestCount(int playerId, int restCount);

        /// <summary>
        /// Has no amount parameter, unlike IncreaseRestCount, so callers cannot choose how much to
        /// subtract.
        /// </summary>
        void DecreaseRestCount(int playerId);

        /// <summary>
        /// アイテムを購入する
        /// </summary>
        bool BuyItem(int playerId, ItemModel model);

        /// <summary>
        /// プレイヤーが提示されている中から一度アイテムを買ったかどうか
        /// </summary>
        bool HasOfferedItem(int playerId);

        /// <summary>
        /// ゲームの評価を行い、状態を更新する
        /// </summary>
        void SummerizeScores(IDictionary<int, ItemModel> itemMap);

        /// <summary>
        /// プレイヤーのゴールの記録を残す
        /// </summary>
        /// <param name="playerId">プレイヤーid</param>
        /// <param name="round">何周目</param>
        /// <param name="turn">round+ターンで、1から数える</param>
        void Finish(int playerId, int round, int turn);

        /// <summary>
        /// Resets player state; SetPlayers and InitGameState set up the next game.
        /// </summary>
        void Clear();
    }
}

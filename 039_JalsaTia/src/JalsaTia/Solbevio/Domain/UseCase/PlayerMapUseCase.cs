using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Extensions;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.StoreModel.Domain.UseCase;
using ExtraCollection;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Util;

namespace JalsaTia.Solbevio.Domain.UseCase
{
	/// <summary>
	/// プレイヤーマップユースケース.
	/// </summary>
	public class PlayerMapUseCase : IPlayerMapUseCase, IUseCase
	{
		/// <summary>
		/// Storage key for the player map; changing it orphans previously saved sessions.
		/// </summary>
		private const string KvsKey = "PlayerMap";

		/// <summary>
		/// プレイヤーマップ.
		/// </summary>
		/// <value>The field map.</value>
		public IDictionary<int, PlayerModel> Map
		{
			get { return StoreUseCase.Model.Map; }
		}

		/// <summary>
		/// 全てのプレイヤーゲームを終了しているかどうか.
		/// </summary>
		/// <value><c>true</c> if is finished all player; otherwise, <c>false</c>.</value>
		public bool IsFinishedAllPlayer
		{
			// An empty map counts as not finished, so a session with no players never reports
			// completion.
			get { return 0 < Map.Count && Map.All(it => it.Value.IsFinished); }
		}

		/// <summary>
		/// ストアユースケース.
		/// </summary>
		/// <value>The store use case.</value>
		StoreUseCase<PlayerMapModel, PlayerMapEntity, PlayerMapModelTranslator, PlayerMapEntityTranslator> StoreUseCase { get; set; }

		public PlayerMapUseCase(IKeyValueRepository repository)
		{
			// All reads and writes of Map go through this store model, so Load replaces the
			// dictionary that Map returns.
			StoreUseCase = new StoreUseCase<PlayerMapModel, PlayerMapEntity, PlayerMapModelTranslator, PlayerMapEntityTranslator>(repository, KvsKey);
		}

		/// <summary>
		/// レポジトリから読み込む.
		/// </summary>
		public void Load()
		{
			StoreUseCase.Load();
		}

		/// <summary>
		/// レポジトリに保存する.
		/// </summary>
		public void Save()
		{
			StoreUseCase.Save();
		}

		/// <summary>
		/// プレイヤーをセットする.
		/// </summary>
		/// <param name="playerCount">人間プレイヤー数.</param>
		/// <param name="playOrders">送り順.</param>
		public void SetPlayers(int playerCount, IList<int> playOrders)
		{
			// Colours are assigned by play-order index, not by player id, and wrap around when
			// there are more players than colours.
			var playerColors = EnumUtility.All<PlayerColor>();
			for (int i = 0; i < playOrders.Count; i++)
			{
				// Existing players keep their other state; only CPU flag, colour and character are
				// overwritten. Ids already in Map but absent from playOrders are left untouched.
				var player = Map.GetOrSet(playOrders[i], () => new PlayerModel { Id = playOrders[i] });
				// The first playerCount entries of playOrders are human; every later entry is CPU.
				player.IsCPU = i >= playerCount;
				player.Color = playerColors[i % playerColors.Length];	// 色は 0 番目のキャラ依存にし、カンスト時は循環させる
				player.CharacterId = playOrders[i];
			}
		}

		/// <summary>
		/// ゲーム開始時状態の初期化.
		/// </summary>
		public void InitGameState(int money, int[] offeredItemIds)
		{
			int index = 0;
			// Offered items cycle through the first three ids, so offeredItemIds needs at least
			// three entries when there are three or more players.
			foreach (var player in Map.Values.ToList())
			{
				player.Money = money;
				player.Items = new List<int>();
				// With five players, indexes 0..4 take offers 0,1,2,0,1.
				player.OfferedItem = offeredItemIds[index % 3];
				index++;
			}
		}

		/// <summary>
		/// プレイヤーにお金を与える.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="money">Money.</param>
		public void AddMoney(int playerId, int money)
		{
			Map[playerId].Money += money;
		}

		/// <summary>
		/// プレイヤーからお金を取る.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="money">Money.</param>
		public void SubtractMoney(int playerId, int money)
		{
			// Money is clamped at zero, so an overpayment is silently absorbed rather than going
			// negative.
			Map[playerId].Money = Math.Max(Map[playerId].Money - money, 0); // 支払いは0より小さくならない前提。
		}

		/// <summary>
		/// アイテム購入.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="item">Item.</param>
		public bool BuyItem(int playerId, ItemModel item)
		{
			// The check and the deduction use the same price, so a successful purchase never
			// drives Money below zero.
			if (Map[playerId].Money >= item.Price)
			{
				AddItem(playerId, item.Id);
				Map[playerId].Money -= item.Price;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// アイテムを追加する.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="itemId">Item identifier.</param>
		public void AddItem(int playerId, int itemId)
		{
			Map[playerId].Items.Add(itemId);
		}

		/// <summary>
		/// アイテムを除去する.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="itemId">Item identifier.</param>
		public void RemoveItem(int playerId, int itemId)
		{
			// Removes only the last matching copy, so one duplicate item is removed per call.
			var index = Map[playerId].Items.LastIndexOf(itemId);
			if (index != -1)
			{
				Map[playerId].Items.RemoveAt(index);
			}
		}

		/// <summary>
		/// プレイヤーの休息数を増やす.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="restCount">休息数.</param>
		public void IncreaseRestCount(int playerId, int restCount)
		{
			// Despite the name this sets the rest count rather than adding to it.
			Map[playerId].RestCount = restCount;
		}

		/// <summary>
		/// プレイヤーの休息数を減らす.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		public void DecreaseRestCount(int playerId)
		{
			Map[playerId].RestCount = Math.Max(Map[playerId].RestCount - 1, 0);
		}

		/// <summary>
		/// オファーを持っているか.
		/// </summary>
		/// <returns><c>true</c>, if offered item was hased, <c>false</c> otherwise.</returns>
		/// <param name="playerId">Player identifier.</param>
		public bool HasOfferedItem(int playerId)
		{
			return Map[playerId].HasOfferedItem;
		}

		/// <summary>
		/// プレイヤーのスコアを集計する.
		/// </summary>
		/// <param name="itemMap">Item map.</param>
		public void SummerizeScores(IDictionary<int, ItemModel> itemMap)
		{
			// Only players with a non-negative FinishedRound take part in ranking and scoring.
			var players = Map.Values.Where(player => 0 <= player.FinishedRound).ToList();

			// ランクのスコアを集計する
			SummerizeRankScores(players);

			// アイテムのスコアを集計する
			SummerizeItemScores(players, itemMap);

			// 総合順位を集計する
			SummerizeTotalRank(players);
		}

		/// <summary>
		/// プレイヤーをゴール状態にする.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		/// <param name="round">ラウンド.</param>
		/// <param name="turn">ターン数.</param>
		public void Finish(int playerId, int round, int turn)
		{
			Map[playerId].IsFinished = true;
			Map[playerId].FinishedRound = round;
			Map[playerId].FinishedTurn = turn;
		}

		/// <summary>
		/// マップを空にする.
		/// </summary>
		public void Clear()
		{
			Map.Clear();
		}

		#region 集計

		/// <summary>
		/// プレイヤーのランクを集計する.
		/// </summary>
		/// <param name="players">Players.</param>
		void SummerizeRankScores(IList<PlayerModel> players)
		{
			// Arrival order sorts by round*10+turn, e.g. round 2 turn 3 gives 23; this assumes
			// turn stays below 10, or later rounds could sort before earlier ones.
			var rankPlayerIds =
				players
				.OrderBy(player => player.FinishedRound * 10 + player.FinishedTurn) // 着順
				.Select(player => player.Id)
				.ToList();
			// Reads one player per rank score entry, so there must be at least RankScores.Length
			// finished players or indexing throws.
			for (int i = 0; i < Constants.Grading.RankScores.Length; i++)
			{
				var playerId = rankPlayerIds[i];
				Map[playerId].ArrivalRank = i + 1;
			}
		}

		/// <summary>
		/// プレイヤーのアイテムスコアを集計する.
		/// </summary>
		/// <param name="players">Players.</param>
		/// <param name="itemMap">Item map.</param>
		void SummerizeItemScores(IList<PlayerModel> players, IDictionary<int, ItemModel> itemMap)
		{
			foreach (var player in players)
			{
				// Every held item id must exist in itemMap or the lookup throws; duplicates each
				// add their score.
				player.ItemScore = player.Items.Aggregate(0, (sum, itemId) => sum + itemMap[itemId].Score);
			}
		}

		/// <summary>
		/// プレイヤーの総合順位を集計する.
		/// </summary>
		/// <param name="players">Players.</param>
		void SummerizeTotalRank(IList<PlayerModel> players)
		{
			var playerArray = players.OrderByDescending(player => player.TotalScore).ToArray();
			for (int i = 0; i < playerArray.Length; i++)
			{
				// Tied totals share the earlier rank and the next distinct score skips ahead, e.g.
				// scores 30,30,20 give ranks 1,1,3.
				if (0 < i && playerArray[i].TotalScore == playerArray[i - 1].TotalScore)
				{
					playerArray[i].TotalRank = playerArray[i - 1].TotalRank;
				}
				else
				{
					playerArray[i].TotalRank = i + 1;
				}
			}
		}

		#endregion
	}
}

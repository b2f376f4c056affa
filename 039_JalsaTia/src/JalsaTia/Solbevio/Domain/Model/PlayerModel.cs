/*
 * Holds one player's game state and scoring: CPU flag, finish turn and round, color, character,
 * money, items, rest count and ranks. IsResting, HasOfferedItem and the score properties are
 * computed on every read from the stored values and Constants.Grading.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.Model;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class PlayerModel : IPlayerModel, IModel
    {
        public PlayerModel()
        {
            Id = 0;
            IsCPU = true;
            IsFinished = false;
            FinishedTurn = 0;
            FinishedRound = 0;
            Color = PlayerColor.Red;
            CharacterId = 0;
            Money = 0;
            // -1 is the starting value. HasOfferedItem is true only when Items contains whatever
            // OfferedItem currently holds.
            OfferedItem = -1;
            Items = new List<int>();
            ArrivalRank = 0;
            TotalRank = 0;
            RestCount = 0;
        }

        public int Id { get; set; }

        public bool IsCPU { get; set; }
        public bool IsFinished { get; set; }
        public int FinishedTurn { get; set; }
        public int FinishedRound { get; set; }

        public PlayerColor Color { get; set; }
        public int CharacterId { get; set; }
        public int Money { get; set; }

        public int OfferedItem { get; set; }
        public List<int> Items { get; set; }

        public int RestCount { get; set; }
        public bool IsResting => RestCount > 0;

        public bool HasOfferedItem => Items.Contains(OfferedItem);

        public int ArrivalRank { get; set; }

        /// <summary>
        /// ArrivalRank is 1-based: rank 1 reads RankScores[0]. With the constructor's rank of 0 the
        /// index is -1, so read this only after a rank is set.
        /// </summary>
        public int ArrivalRankScore => Constants.Grading.RankScores[ArrivalRank - 1];

        public int ItemScore { get; set; }

        public int OfferedItemScore => HasOfferedItem ? Constants.Grading.OfferedItemScore : 0;

        /// <summary>
        /// Sums the rank score, the stored ItemScore, and OfferedItemScore if the offered item is
        /// held, otherwise 0.
        /// </summary>
        public int TotalScore => ArrivalRankScore + ItemScore + OfferedItemScore;

        public int TotalRank { get; set; }

        public bool HasItem(int itemId) => Items.Contains(itemId);
    }
}

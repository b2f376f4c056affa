/*
 * Round and turn state for a turn-based game. Round and Turn are reactive counters. PlayOrderList
 * gives the player id for each turn slot, and PlayerCount is stored next to it. The constructor
 * calls Clear, which creates the counters. Later calls to Clear reset those same counters. CopyTo
 * moves the whole state into another model's existing counters, so that model's subscribers are
 * notified.
 */
using CAFU.Core.Domain.Model;
using System;
using UniRx;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;

namespace CAFU.TurnBasedStrategy.Domain.Model
{
    public class RoundTurnModel : IRoundTurnModel
    {
        public RoundTurnModel()
        {
            Clear();
        }

        public ReactiveProperty<int> Round { get; set; }
        public ReactiveProperty<int> Turn { get; set; }

        public int PlayerCount { get; set; }
        public List<int> PlayOrderList { get; set; }

        public int CurrentPlayerId
        {
            get
            {
                // Turn is an index into the play order: with PlayOrderList [3, 1, 2] and Turn 1
                // this gives 1. With an empty list, as after Clear, reading it throws.
                return PlayOrderList[Turn.Value];
            }
        }

        public IEnumerable<int> AllPlayerId
        {
            get
            {
                // Sorts and removes duplicates, so a play order [3, 1, 3] yields 1, 3.
                return PlayOrderList.OrderBy(id => id).Distinct();
            }
        }
        
        public IObservable<int> TurnStartedAsObservable
        {
            get
            {
                // ReactiveProperty sends its current value to each new subscriber, so a subscriber
                // gets the current player at once and again on each change of Turn. The player id
                // is read when each value arrives, not when subscribing.
                return Turn.Select(_ => CurrentPlayerId);
            }
        }

        public void Clear()
        {
            // Existing properties are reset in place, so subscriptions made before Clear keep
            // seeing later changes.
            if (Turn == null) Turn = new ReactiveProperty<int>(0); else Turn.Value = 0;
            if (Round == null) Round = new ReactiveProperty<int>(0); else Round.Value = 0;

            PlayerCount = 0;

            // A fresh list replaces the old one instead of emptying it, so lists handed out
            // earlier keep their contents.
            PlayOrderList = new List<int>();
        }

        public void CopyTo(RoundTurnModel model)
        {
            model.PlayerCount = PlayerCount;
            // The target gets its own copy of the order list, so later edits to either model's
            // list do not affect the other.
            model.PlayOrderList = PlayOrderList.IsNullOrEmpty()
                ? new List<int>()
                : new List<int>(PlayOrderList);
            // Values are written into the target's existing Round and Turn, so those must already
            // exist. The order list is set before Turn, so a Turn subscriber that reads
            // CurrentPlayerId sees the new order.
            model.Round.Value = Round.Value;
            model.Turn.Value = Turn.Value;
        }
    }
}

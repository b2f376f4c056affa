/*
 * Serializable flat snapshot of round, turn, player count and play order, used as the stored form
 * of RoundTurnModel.
 */
using CAFU.Core.Data.Entity;
using CAFU.Core.Domain.Model;
using System;
using System.Collections.Generic;

namespace CAFU.TurnBasedStrategy.Scripts.Data.Entity
{
    [Serializable]
    public class FinishRoundTurnEntity : IEntity
    {
        public int Round;
        public int Turn;
        public int PlayerCount;
        public List<int> PlayerOrderList;
    }
}

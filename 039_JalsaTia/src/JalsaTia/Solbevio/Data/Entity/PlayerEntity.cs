/*
 * Holds one player's mutable game state as public fields; a new instance is a CPU player on Red
 * with character 0, not finished and with a zero rest count.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class PlayerEntity : IEntity
    {
        public int Id;
        public bool IsCPU = true;
        public bool IsFinished = false;
        public int FinishedRound = 0;
        public int FinishedTurn = 0;
        public PlayerColor Color = PlayerColor.Red;
        public int CharacterId = 0;
        public int Money;
        /// <summary>
        /// OfferedItem starts at -1, unlike the other int fields, which start at zero.
        /// </summary>
        public int OfferedItem = -1;
        /// <summary>
        /// Items is initialised to an empty list, so it is not null on a fresh instance.
        /// </summary>
        public List<int> Items = new List<int>();
        public int RestCount = 0;
    }
}

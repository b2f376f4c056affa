/*
 * Maps player ids to PlayerEntity objects through two parallel lists, where index i of one list
 * belongs to index i of the other.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class PlayerMapEntity : IEntity
    {
        /// <summary>
        /// Only Add and Clear keep both lists aligned; editing one list directly breaks the index
        /// pairing that Get relies on.
        /// </summary>
        public List<int> PlayerIdList = new List<int>();
        public List<PlayerEntity> PlayerEntityList = new List<PlayerEntity>();

        public void Add(int playerId, PlayerEntity entity)
        {
            PlayerIdList.Add(playerId);
            PlayerEntityList.Add(entity);
        }

        public PlayerEntity Get(int playerId)
        {
            // IndexOf finds the first match, so after Add(2, a) and Add(2, b), Get(2) returns a;
            // an unknown id returns null.
            var index = PlayerIdList.IndexOf(playerId);
            if (index == -1)
            {
                return null;
            }

            return PlayerEntityList[index];
        }

        public void Clear()
        {
            PlayerIdList.Clear();
            PlayerEntityList.Clear();
        }
    }
}

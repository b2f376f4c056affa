/*
 * Pairs integer keys with reward entries, each holding only a public, writable unlocked flag;
 * unlike the other lists, this one is not scriptable-object based.
 */
using UnityEngine;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class RewardEntityList : GenericPairEntityList<RewardPairEntity>
    {
    }

    [System.Serializable]
    public class RewardPairEntity : GenericPairEntity<int, RewardEntity>
    {
    }

    [System.Serializable]
    public class RewardEntity : IEntity
    {
        public bool Unlocked;
    }
}

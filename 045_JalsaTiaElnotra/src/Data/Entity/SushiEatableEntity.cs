/*
 * Serializable list of sushi types, each flagged as eatable or not. It is edited in the Inspector
 * and read through ISushiEatableEntity.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司食べられるエンティティ
    /// </summary>
    [System.Serializable]
    public class SushiEatableEntity : ISushiEatableEntity
    {
        /// <summary>
        /// Each element pairs one sushi type with its flag; nothing here stops a type from
        /// appearing twice or from being left out.
        /// </summary>
        [System.Serializable]
        public struct SushiEatable
        {
            [SerializeField] private SushiType sushiType;
            public SushiType SushiType => sushiType;
            [SerializeField] private bool eatable;
            public bool Eatable => eatable;
        }
        
        [SerializeField] private List<SushiEatable> sushiEatableList;

        /// <summary>
        /// 寿司食べられるエンティティリスト
        /// </summary>
        public List<SushiEatable> SushiEatableList => sushiEatableList;
    }
}

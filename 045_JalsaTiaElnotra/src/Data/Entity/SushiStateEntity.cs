/*
 * Immutable description of one sushi type: whether it can be eaten, and which sprite it shows in
 * each sushi state, kept in a dictionary keyed by SushiState.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司状態エンティティ
    /// </summary>
    public class SushiStateEntity : ISushiStateEntity
    {
        /// <summary>
        /// 寿司状態エンティティ
        /// </summary>
        /// <param name="sushiType">寿司タイプ</param>
        /// <param name="eatable">食べられるか</param>
        /// <param name="sushiStateDictionary">寿司ステート辞書</param>
        public SushiStateEntity(SushiType sushiType, bool eatable, Dictionary<SushiState, Sprite> sushiStateDictionary)
        {
            SushiType           = sushiType;
            Eatable             = eatable;
            // The dictionary is stored by reference, not copied, so the caller's later edits show
            // through this property. Indexing it with a state it lacks throws
            // KeyNotFoundException.
            SushiStateDictionary = sushiStateDictionary;
        }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }

        /// <summary>食べられるか</summary>
        public bool Eatable { get; }

        /// <summary>寿司ステート辞書</summary>
        public Dictionary<SushiState, Sprite> SushiStateDictionary { get; }
    }
}

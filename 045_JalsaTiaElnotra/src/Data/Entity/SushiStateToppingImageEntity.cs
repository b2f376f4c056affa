/*
 * Serializable list that gives each sushi type its topping-state sprite. It is edited in the
 * Inspector and exposed through ISushiStateToppingImageEntity.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司状態トッピング画像エンティティ
    /// </summary>
    [System.Serializable]
    public class SushiStateToppingImageEntity : ISushiStateToppingImageEntity
    {
        /// <summary>
        /// One Inspector row holds a sushi type and its sprite; duplicate or missing types are not
        /// rejected here.
        /// </summary>
        [System.Serializable]
        public struct SushiStateToppingImage
        {
            [SerializeField] private SushiType sushiType;
            public SushiType SushiType => sushiType;
            [SerializeField] private Sprite image;
            public Sprite Image => image;
        }          
        
        /// <summary>
        /// The property returns this list itself, so edits made through it change the serialized
        /// data.
        /// </summary>
        [SerializeField] private List<SushiStateToppingImage> sushiStateToppingImageList;
        /// <summary>
        /// 寿司状態トッピング画像エンティティリスト
        /// </summary>
        public List<SushiStateToppingImage> SushiStateToppingImageList => sushiStateToppingImageList;
    }
}

/*
 * Serializable list that gives each sushi type its fillet-state sprite. It is edited in the
 * Inspector and exposed through ISushiStateFilletImageEntity.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司状態フィレット画像エンティティ
    /// </summary>
    [System.Serializable]
    public class SushiStateFilletImageEntity : ISushiStateFilletImageEntity
    {
        /// <summary>
        /// One Inspector row holds a sushi type and its sprite; duplicate or missing types are not
        /// rejected here.
        /// </summary>
        [System.Serializable]
        public struct SushiStateFilletImage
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
        [SerializeField] private List<SushiStateFilletImage> sushiStateFilletImageList;

        /// <summary>
        /// 寿司状態フィレット画像エンティティリスト
        /// </summary>
        public List<SushiStateFilletImage> SushiStateFilletImageList => sushiStateFilletImageList;
    }
}

/*
 * Serializable list that gives each sushi type its raw-state sprite. It is edited in the Inspector
 * and exposed through ISushiStateRawImageEntity.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// 寿司状態生画像エンティティ
    /// </summary>
    [System.Serializable]
    public class SushiStateRawImageEntity : ISushiStateRawImageEntity
    {
        /// <summary>
        /// One Inspector row holds a sushi type and its sprite; duplicate or missing types are not
        /// rejected here.
        /// </summary>
        [System.Serializable]
        public struct SushiStateRawImage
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
        [SerializeField] private List<SushiStateRawImage> sushiStateRawImageList;

        /// <summary>
        /// 寿司状態生画像エンティティリスト
        /// </summary>
        public List<SushiStateRawImage> SushiStateRawImageList => sushiStateRawImageList;
    }
}

/*
 * Serializable list in the JalsaTia.NamePlatero namespace that pairs each sushi type with a name
 * plate sprite. It is set in the Inspector and exposed through INamePlateImageEntity.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Data.Entity;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.NamePlatero.Data.Entity
{
    /// <summary>
    /// 名札画像エンティティ
    /// </summary>
    [System.Serializable]
    public class NamePlateImageEntity : INamePlateImageEntity
    {
        /// <summary>
        /// One Inspector row holds a sushi type and its sprite; nothing here stops a type from
        /// appearing twice or from being left out.
        /// </summary>
        [System.Serializable]
        public struct NamePlateImage
        {
            [SerializeField] private SushiType sushiType;
            public SushiType SushiType => sushiType;
            [SerializeField] private Sprite image;
            public Sprite Image => image;
        }          
        
        [SerializeField] private List<NamePlateImage> namePlateImageList;

        /// <summary>
        /// ネームプレート画像リスト
        /// </summary>
        public List<NamePlateImage> NamePlateImageList => namePlateImageList;

    }
}

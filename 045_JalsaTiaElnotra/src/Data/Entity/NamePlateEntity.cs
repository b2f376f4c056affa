/*
 * Immutable pairing of a sushi type with its name plate sprite. Both values are set once in the
 * constructor and are read through get-only properties.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// ネームプレートエンティティ
    /// </summary>
    public class NamePlateEntity : INamePlateEntity
    {
        /// <summary>
        /// ネームプレートエンティティ
        /// </summary>
        /// <param name="sushiType">寿司タイプ</param>
        /// <param name="image">画像</param>
        public NamePlateEntity(SushiType sushiType, Sprite image)
        {
            // Values are stored exactly as passed; a null sprite is accepted without any check.
            SushiType = sushiType;
            Image     = image;
        }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }

        /// <summary>画像</summary>
        public Sprite Image { get; }


    }
}

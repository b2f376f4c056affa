/*
 * Immutable ISushiModel that holds only a sushi type and its sprite, with no position or index,
 * set once in the constructor.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// 注文寿司モデル
    /// </summary>
    public class OrderSushiModel : ISushiModel
    {
        /// <summary>
        /// 注文寿司モデル
        /// </summary>
        /// <param name="sushiType">寿司タイプ</param>
        /// <param name="sushiImage">寿司画像</param>
        public OrderSushiModel(SushiType sushiType, Sprite sushiImage)
        {
            // Both values are stored as passed, including a null sprite, and cannot be changed
            // afterwards.
            SushiType = sushiType;
            SushiImage = sushiImage;
        }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }

        /// <summary>寿司画像</summary>
        public Sprite SushiImage { get; }
    }
}

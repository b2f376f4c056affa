/*
 * Immutable ISushiModel that adds an x position to a sushi type and its sprite.
 * SushiModel.AddDeliverSushiModel creates it with the plate-state sprite.
 */
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// 届ける寿司モデル
    /// </summary>
    public class DeliverSushiModel : ISushiModel
    {
        /// <summary>
        /// 届ける寿司モデル
        /// </summary>
        /// <param name="positionX">x座標</param>
        /// <param name="sushiType">タイプ</param>
        /// <param name="sushiImage">画像</param>
        public DeliverSushiModel(float positionX, SushiType sushiType, Sprite sushiImage)
        {
            // PositionX is stored as given, with no range check, and cannot change afterwards, so
            // a different position needs a new instance.
            PositionX  = positionX;
            SushiType = sushiType;
            SushiImage = sushiImage;
        }

        /// <summary>x座標</summary>
        public float PositionX { get; }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }

        /// <summary>寿司画像</summary>
        public Sprite SushiImage { get; }
    }
}

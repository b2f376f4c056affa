/*
 * Describes a placeable food in the stacking bento: its food and grid types, footprint in grid
 * cells, image size and sprite.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
    public interface IFoodModel : IModel
    {
        StackSpecialBento.FoodType FoodType { get; }
        StackSpecialBento.GridType GridType { get; }
        Vector2Int GridSize { get; }
        Vector2 ImageSize { get; }
        /// <summary>
        /// Separate pivots are kept for the placed image and the trace image.
        /// </summary>
        Vector2 SetImagePivot { get; }
        Vector2 TraceImagePivot { get; }
        Sprite Sprite { get; }
    }
}

/*
 * Describes one grid cell: its id, grid type, position, the food on it, and whether it is a pivot
 * cell.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
    public interface IGridModel : IModel
    {
        int Id { get; }
        StackSpecialBento.GridType GridType { get; }
        Vector2Int GridPosition { get; }
        IFoodModel FoodModel { get; }
        bool IsPivot { get; }
        Sprite EnabledSprite { get; }
        Sprite DisabledSprite { get; }

        /// <summary>
        /// Returns a sprite for the state given by isNebaled.
        /// </summary>
        Sprite GetSprite(bool isNebaled);
    }
}

/*
 * Generic domain contract for a dropped food: its kind, typed by a per-scene FoodType enum, and
 * its 2D drop position.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Model
{
    public interface IBentoFoodDropModel<out TFoodType> : IModel where TFoodType : struct
    {
        #region property
        /// <summary>Food種別</summary>
        TFoodType FoodType { get; }

        /// <summary>FoodのDropPosition</summary>
        Vector2 DropPosition { get; }
        #endregion
    }
}

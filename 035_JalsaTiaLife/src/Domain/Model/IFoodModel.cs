/*
 * Domain view of one food, carrying the same data as IFoodEntity plus an untyped Name; returned by
 * the rack and subject use cases and passed through picking events.
 */
using System;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Life.Domain.Model
{
    public interface IFoodModel :
        IModel
    {
        FoodCategoryName FoodCategory { get; }
        /// <summary>
        /// enumが入ります。Fruit なら、キャベツなら Cabbage、みたいな感じ。
        /// </summary>
        Enum Name { get; }
        SeasonName Season { get; }
        Sprite Image { get; }
        Sprite SetImage { get; }
        Sprite PlateImage { get; }
        AudioClip Audio { get; }
    }
}

/*
 * Describes a food record as a CAFU entity: category, season, three sprites and an audio clip;
 * IFoodModel repeats these members and adds Name.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Life.Data.Entity
{
    public interface IFoodEntity :
        IGenericEntity,
        IEntity
    {
        FoodCategoryName FoodCategory { get; }
        SeasonName Season { get; }
        Sprite Image { get; }
        Sprite SetImage { get; }
        Sprite PlateImage { get; }
        AudioClip Audio { get; }
    }
}

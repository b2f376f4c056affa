/*
 * Singleton repository giving the food entities of one category, returned as a list of the
 * concrete FoodEntity type rather than IFoodEntity.
 */
using System.Collections.Generic;
using JalsaTia.Life.Application.Enumerate;
using CAFU.Core.Domain.Repository;

namespace JalsaTia.Life.Domain.Repository
{
    public interface IFoodRepository :
        ISingletonRepository
    {
        List<Data.Entity.FoodEntity> GetFoodEntities(FoodCategoryName foodCategoryName);
    }
}

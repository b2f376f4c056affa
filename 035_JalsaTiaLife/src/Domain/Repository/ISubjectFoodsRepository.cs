/*
 * Singleton holder of the current subject's food list, read whole, by index or by category, that
 * records correct picks per category and publishes a Unit event through
 * OnFinishPickingAllFoodsObservable; picked state can be queried by list index or by category.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Repository;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using UniRx;

namespace JalsaTia.Life.Domain.Repository
{
    public interface ISubjectFoodsRepository :
        ISingletonRepository
    {
        int Count { get; }

        List<FoodEntity> GetSubjectFoodEntities();
        IFoodEntity GetSubjectFood(FoodCategoryName foodCategory);

        bool IsSubjectFoodPicked(int index);
        bool IsSubjectFoodPicked(FoodCategoryName foodCategory);

        void FinishPickingCorrectFood(FoodCategoryName foodCategory);

        IObservable<Unit> OnFinishPickingAllFoodsObservable();

        void Rewind();
    }
}

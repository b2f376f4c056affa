/*
 * Model-level counterpart of ISubjectFoodsRepository: same pick checks and completion event, but
 * foods come back as IFoodModel, and Count, whole-list access and Rewind are left out.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface ISubjectFoodsUseCase :
        IUseCase
    {
        IFoodModel GetSubjectFoodModel(int index);
        IFoodModel GetSubjectFoodModel(FoodCategoryName foodCategory);

        bool IsSubjectFoodPicked(int index);
        bool IsSubjectFoodPicked(FoodCategoryName foodCategory);

        void FinishPickingCorrectFood(FoodCategoryName foodCategory);

        IObservable<Unit> OnFinishPickingAllFoodsObservable();
    }
}
